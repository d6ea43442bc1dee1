/*
 * Represents one entry of the integrity document: a URI, a checksum and the full local path. Built
 * from a base Uri and a file Uri, the URI is relative to the base; built from a path, it is just
 * the file name. In both cases IntegrityHelper computes the checksum from the file. Built from a
 * File XmlNode, it takes URI and checksum from the XML and leaves the path empty. CheckIntegrity
 * compares a candidate first by URI, then by checksum. Equals requires both to match.
 */
using System;
using System.IO;
using System.Xml;

namespace MineNor
{
    /// <summary>
    /// Implements the object that represents a single file in
    /// the validation chain
    /// </summary>
    public class IntegrityFile
    {
        #region 定義變量

        private string m_checksum = string.Empty;
        private string m_uri = string.Empty;
        private string mPathFile = string.Empty;

        #endregion
		
        #region 函數屬性

        public string Checksum
        {
            get { return (m_checksum); }
            set { m_checksum = value; }
        }

        //URI of the file
        public string URI
        {
            get { return (m_uri); }
            set { m_uri = value; }
        }

        public string FullURI
        {
            get { return (mPathFile); }
            set { mPathFile = value; }
        }
        #endregion

        #region 建置

        public IntegrityFile()
        {			
		}

        public IntegrityFile(Uri baseURI, Uri fname)
        {
            m_uri = baseURI.MakeRelative(fname);
            m_checksum = IntegrityHelper.GenerateFileChecksum(fname.LocalPath);
            mPathFile = fname.LocalPath;
        }
        public IntegrityFile(string fname)
        {
            FileInfo fi = new FileInfo(fname);
            mPathFile = fi.FullName;
            // Only the file name is kept, so entries for files in different folders with the same
            // name share one URI.
            m_uri = fi.Name;
            m_checksum = IntegrityHelper.GenerateFileChecksum(fname);
        }

        public IntegrityFile(XmlNode node)
        {
            //Parse XML node
            bool isValid = false;
            if (string.Equals(node.LocalName, DllVars.FileNodeTagName))
            {
                XmlNode fattr = node.Attributes.GetNamedItem(DllVars.URIAttributeName);
                if (fattr != null)
                {
                    m_uri = fattr.Value;

                    //Now find the checksum
                    XmlNode chk = node.FirstChild;
                    // The checksum must be the first child; a comment or preserved whitespace
                    // before it makes parsing fail.
                    if (chk != null && string.Equals(chk.LocalName, DllVars.ChecksumNodeTagName))
                    {
                        m_checksum = chk.InnerText;
                        isValid = true;
                    }
                }
            }

            //Check for invalid format
            if (!isValid)
                throw (new Exception(ResourcesHelper.GetMessage("E-1003")));
        }

        #endregion

        #region 函數方法

        //Check the integrity of given file
        public IntegrityCheckStatus CheckIntegrity(object obj)
        {
            IntegrityCheckStatus cs = IntegrityCheckStatus.Nil;
            if (obj is IntegrityFile)
            {
                IntegrityFile file = obj as IntegrityFile;
                // Ordinal comparison, so A.xsd and a.xsd give NotEqualURI; a null or
                // non-IntegrityFile argument gives Error.
                if (string.Equals(file.URI, m_uri))
                {
                    //compare checksum
                    if (string.Equals(file.Checksum, m_checksum))
                        cs = IntegrityCheckStatus.CorrectChecksum;
                    else
                        cs = IntegrityCheckStatus.IncorrectChecksum;
                }
                else
                    cs = IntegrityCheckStatus.NotEqualURI;
            }
            else
                cs = IntegrityCheckStatus.Error;

            return cs;
        }

        public override int GetHashCode()
        {

            return 1;
        }

        public override bool Equals(object obj)
        {
            bool retVal = false;

            if (obj is IntegrityFile)
            {
                IntegrityFile file = (IntegrityFile)obj;
                // Both checksum and URI must match; a candidate whose Checksum was set to null
                // throws here.
                if (file.Checksum.Equals(m_checksum)
                    && file.URI.Equals(m_uri))
                    retVal = true;
            }
            return retVal;
        }
        #endregion
    }
}
