using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace MineNor
{
	/// <summary>
	/// Classe utilizada para validar o checksum de um arquivo.
	/// </summary>
	public sealed class IntegrityHelper
	{
		#region Construtores
		/// <summary>
		/// Construtor default
		/// </summary>
		private IntegrityHelper() {	}
		#endregion

        #region Atributos

        private static log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Métodos Auxiliares
        /// <summary>
        /// Gera o código de checksum de um determinado arquivo.
        /// </summary>
        /// <param name="file">Arquivo a ter seu código checksum gerado.</param>
        /// <returns>Retorna o array de bytes contendo o checksum do arquivo.</returns>
        public static byte[] GenerateMD5(FileInfo file)
        {
            MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
            // FileMode.Open requires an existing file, otherwise the constructor throws before any
            // hash is computed.
            FileStream fs = new FileStream(file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            byte[] checksum = MD5.ComputeHash(fs);
            fs.Close();

            return checksum;
        }

        /// <summary>
        /// Builds the integrity descriptor text. The checksum is written exactly as passed, so it
        /// must already be in the form ValidateIntegrity compares against.
        /// </summary>
        public static string GenerateXMLSource(int domain, string version, string file, string checksum)
        {
            StringBuilder xmlSource = new StringBuilder();
            FileInfo fileInfo = new FileInfo(file);
            xmlSource.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\n");
            xmlSource.Append("<Integrity xmlns='Evnevia.Integrity'>\n");
            xmlSource.Append(String.Format("\t<Domain>{0}</Domain>\n", domain));
            xmlSource.Append(String.Format("\t<Version>{0}</Version>\n", version));
            // Only the file name is recorded, without its directory, so the descriptor stays valid
            // if the schema is moved.
            xmlSource.Append(String.Format("\t<ReferenceSchemaFile>{0}</ReferenceSchemaFile>\n", fileInfo.Name));
            xmlSource.Append(String.Format("\t<Checksum>{0}</Checksum>\n", checksum));
            xmlSource.Append("</Integrity>\n");
            return xmlSource.ToString();
        }
        /// <summary>
        /// Converte uma sequência de bytes para string.
        /// </summary>
        /// <param name="buf">Sequência de bytes a ser convertida.</param>
        /// <returns>Retorna a string contendo o buffer de bytes.</returns>
        public static string ToHex(byte[] buf)
        {
            StringBuilder sb = new StringBuilder();
            // Each byte uses the "x" format with lowercase digits and no padding, so bytes
            // 0x0A,0xFF give "aff".
            for (int iew = 0; iew < buf.Length; iew++)
                sb.Append(buf[iew].ToString("x"));

            return sb.ToString();
        }
        #endregion

        #region Métodos Públicos

		/// <summary>
		/// Método responsável por gerar o checksum de um arquivo.
		/// </summary>
		/// <param name="file">Caminho do arquivo a ter o seu checksum gerado.</param>
		/// <returns>Retorna uma string com o checksum do arquivo.</returns>
		public static string GenerateFileChecksum(string file)
		{
            // MD5 yields 16 bytes, which become 32 uppercase hex digits without separators.
            return ConvertByteArrayToString(IntegrityHelper.GenerateMD5(new FileInfo(file)));
		}

        /// <summary>
        /// Convert um array de byte[] para string
        /// </summary>
        /// <param name="bytArr">array de bytes a ser convertido</param>
        /// <returns>retorna string</returns>
        public static string ConvertByteArrayToString(byte[] bytArr)
        {
            string checksumPE = string.Empty;

            // A null or empty array gives an empty string instead of throwing.
            if (bytArr != null && bytArr.Length > 0)
            {
                checksumPE = BitConverter.ToString(bytArr);
                // BitConverter gives "0A-FF" for bytes 0x0A,0xFF; removing the dashes leaves
                // "0AFF".
                checksumPE = checksumPE.Replace("-", string.Empty);
            }
            return checksumPE;
        }

        /// <summary>
        /// Verifica integridade entre arquivo esquema e o checksum de integridade da configura~ão
        /// </summary>
        /// <param name="schema_file">caminho completo e nome do arquivo esquema.</param>
        /// <returns>retorna se os checksum são iguais</returns>
        public static bool ValidateIntegrity(string schema_file, string integrity_file)
        {
            bool isValid = false;
            XmlDocument integrityFile = new XmlDocument();
            integrityFile.Load(integrity_file);
            string fileChecksum = IntegrityHelper.GenerateFileChecksum(schema_file);

            // The comparison is ordinal and case-sensitive, so the stored checksum must use the
            // same uppercase hex form that GenerateFileChecksum produces.
            if (integrityFile.GetElementsByTagName(DllVars.ChecksumNodeTagName)[0].InnerText.Equals(fileChecksum))
                isValid = true;

            return isValid;
        }
        
        /// <summary>
        /// Retorna a mensagem representada pelo erro que é retornado durante a 
        /// validação do arquivo de integridade.
        /// </summary>
        /// <param name="name">Nome do erro encontrado.</param>
        /// <returns>Retorna a mensagem do erro que foi encontrado</returns>
		public static string GetResourceErrorMessage(string name)
		{
			// Empty when the name is null or empty or the lookup fails; null when the key is not
			// in the resources.
			string errorMessage = null;
			errorMessage = ResourcesHelper.GetMessage(name);
			
			return errorMessage; 
		}

		#endregion
	}
}
