using System;
using System.Collections;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.EmailValueObjects
{
	/// <summary>
	/// This NotifyEmailVO contains the email message.
	/// </summary>	
	/// 
	public class NotifyEmailVO : AbstractValueObject
	{
		public NotifyEmailVO() : base()
		{

		}

		#region Properties
		/// <summary>
		/// This property will get/set the Email of the Sender that represents the property from of this VO.
		/// </summary>
		public string From
		{
			get{      
                return from;
			}
			set
			{
                from = value;

				RenewalModifiedDate();
			}
		}
        /// <summary>
        /// This property will get/set the Email of the Recepient that represents the property to of this VO.
        /// </summary>
		public string To
		{
			get{      
                return to;
			}
			set
			{
                to = value;

				RenewalModifiedDate();
			}
		}
        /// <summary>
        /// This property will get/set the Cc of the Recepient that represents the property cc of this VO.
        /// </summary>
		public string Cc
		{
			get{      
                   return cc;
			}
			set
			{
                    cc = value;

				RenewalModifiedDate();
			}
		}
        /// <summary>
        /// This property will get/set the Bcc of the Recepient that represents the property bcc of this VO.
        /// </summary>
		public string Bcc
		{
			get{      
                   return bcc;
			}
			set
			{
                    bcc = value;

				RenewalModifiedDate();
			}
		}
        /// <summary>
        /// This property will get/set the Subject of the Email that represents the property subject of this VO.
        /// </summary>
		public string Subject
		{
			get{      
                return subject;
			}
			set
			{
                subject = value;

				RenewalModifiedDate();
			}
		}
        /// <summary>
        /// This property will get/set the body of the Email that represents the property body of this VO.
        /// </summary>
		public string MessageBody
		{
			get{      
                return body;
			}
			set
			{
                body = value;

				RenewalModifiedDate();
			}
		}
        /// <summary>
        /// This property will get/set the content type is Web Page or not of the Email that represents the property body of this VO.
        /// </summary>
		public bool IsHtmlBody
		{
			get{      
                return isHtmlBody;
			}
			set
			{
                isHtmlBody = value;

				RenewalModifiedDate();
			}
		}
        /// <summary>
        /// This property will get/set the attachments of the Email that represents the property attachment of this VO.
        /// </summary>
		public ArrayList Attachments
		{
			get{      
                return attachment;
			}
			set
			{
                attachment = value;

				RenewalModifiedDate();
			}
		}
        #endregion

        #region Methods
        /// <summary>
        /// This method will add the attachment file name to attachment array list.
        /// </summary>
        /// <param name="fileName">string</param>
        public void AddAttachmentFilename(string fileName)
        {
            // A null list can remain after Dispose or after the setter assigns null, so it is
            // recreated here before adding.
            if (attachment == null)
                attachment = new ArrayList(255);

            // Duplicate names are skipped with ArrayList.Contains, which compares strings by value
            // and is case-sensitive; "a.txt" and "A.txt" are both kept.
            if (!attachment.Contains(fileName))
                attachment.Add(fileName);
        }
        /// <summary>
        /// Empties the attachment list; if Clear throws, a fresh list replaces it and any further
        /// failure is swallowed.
        /// </summary>
        public void ClearAttachmentContent()
        {
            try
            {
                if (attachment != null)
                    attachment.Clear();
            }
            catch
            {
                try
                {
                    attachment = new ArrayList(255);
                }
                catch
                { }
            }
        }
        /// <summary>
        /// This method will add the recepient to array list.
        /// </summary>
        /// <param name="al">ArrayList</param>
        public void AddToRecipients(ArrayList al)
        {
            // Replaces the whole To string rather than appending; an empty or null list leaves it
            // empty.
            this.to = PrepareEmailAddressList(al);
        }
        /// <summary>
        /// This method will add the cc email recepient to array list.
        /// </summary>
        /// <param name="al">ArrayList</param>
        public void AddCcRecipients(ArrayList al)
        {
            this.cc = PrepareEmailAddressList(al);
        }
        /// <summary>
        /// This method will add the Bcc email recepient to array list.
        /// </summary>
        /// <param name="al">ArrayList</param>
        public void AddBccRecipients(ArrayList al)
        {
            this.bcc = PrepareEmailAddressList(al);
        }
        /// <summary>
        /// This method will add one email recepient to array list.
        /// </summary>
        /// <param name="emailAddr">string</param>
        public void AddToRecipient(string emailAddr)
        {
            // Appends one address to the current To string, keeping what is already there.
            to = PrepareAccumulateEmailAddress(to, emailAddr);
        }
        /// <summary>
        /// This method will add one cc email recepient to array list.
        /// </summary>
        /// <param name="emailAddr">string</param>
        public void AddCcRecipient(string emailAddr)
        {
            cc = PrepareAccumulateEmailAddress(cc, emailAddr);
        }
        /// <summary>
        /// This method will add one bcc email recepient to array list.
        /// </summary>
        /// <param name="emailAddr">string</param>
        public void AddBccRecipient(string emailAddr)
        {
            bcc = PrepareAccumulateEmailAddress(bcc, emailAddr);
        }

        /// <summary>
        /// Joins with ';'. "a@x" plus "b@y" gives "a@x;b@y"; a null or empty address leaves the
        /// list unchanged, and an empty list becomes just the new address.
        /// </summary>
        private string PrepareAccumulateEmailAddress(string emailList, string addEmailAddr)
        {
            string retStr = emailList;
            if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(addEmailAddr))
            {
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(emailList))
                    retStr = emailList + ";" + addEmailAddr;
                else
                    retStr = addEmailAddr;
            }
            return retStr;
        }

        /// <summary>
        /// Builds a ';'-separated string. {"a","b","c"} gives "a;b;c"; null or empty input gives
        /// "". A non-string element throws InvalidCastException.
        /// </summary>
        private string PrepareEmailAddressList(ArrayList al)
        {
            System.Text.StringBuilder addressListBuilder = new System.Text.StringBuilder(255);
            try
            {
                if ((al != null) && (al.Count > 0))
                {
                    foreach (string addr in al)
                    {
                        // The separator goes before every item except the first, so the result has
                        // no leading or trailing ';'.
                        if (addressListBuilder.Length > 0)
                            addressListBuilder.AppendFormat(";{0}", addr);
                        else
                            addressListBuilder.Append(addr);
                    }
                }
                return addressListBuilder.ToString();
            }
            catch
            {
                // The rethrow keeps the original exception and stack.
                throw;
            }
        }
        /// <summary>
        /// This method will dispose components which are referenced to important external resources.
        /// </summary>
        /// <param name="disposing">bool</param>
        protected override void Dispose(bool disposing)
        {
            // The attachment list is released whether or not disposing is true, and the base
            // Dispose always runs because it sits in finally.
            try
            {
                // disposedValue guards against clearing the list twice.
                if (!disposedValue)
                {
                    if (attachment != null)
                    {
                        attachment.Clear();
                        attachment = null;
                    }

                    if (disposing)
                    {
                    }
                }
            }
            catch
            { }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion
        #region Declaration
        private string from = string.Empty;
        private string to = string.Empty;
        private string cc = string.Empty;
        private string bcc = string.Empty;
        private string subject = string.Empty;
        private string body = string.Empty;
        private bool isHtmlBody = false;

        /// <summary>
        /// Initial capacity 255 only presizes the list; it is not a limit on the number of
        /// attachments.
        /// </summary>
        private ArrayList attachment = new ArrayList(255);
		#endregion
		}
}
