using System;
using System.IO;

namespace Win32Mapi
{
	/// <summary>
	/// Represents an email envelop
	/// </summary>
    public class MailEnvelop
    {
        /// <summary>
        /// Message store identifier (a long string of character)
        /// </summary>
        public string id;
        /// <summary>
        /// Send date
        /// </summary>
        public DateTime date;
        /// <summary>
        /// From information (in the UI format "name &lt;mail&gt;")
        /// </summary>
        public string from;
        /// <summary>
        /// Subject
        /// </summary>
        public string subject;
        /// <summary>
        /// Indicates wether the message has been read or not
        /// </summary>
        public bool unread;
        /// <summary>
        /// Number of attachments
        /// </summary>
        public int atts;
    }

	/// <summary>
	/// Represents a mail attachment
	/// </summary>
    public class MailAttach
    {
        /// <summary>
        /// Position of the attachment in the attachments array of the message
        /// </summary>
        public int position;
        /// <summary>
        /// Path of attachment file
        /// </summary>
        public string path;
        /// <summary>
        /// Name of attachment
        /// </summary>
        public string name;
    }
}
