using System;

namespace FennoLix.WebsiteBackupTool.Exceptions
{
    [Serializable]
    public class DetermineConfixxVersionException : Exception
    {        
        public DetermineConfixxVersionException() { }
        public DetermineConfixxVersionException(string message) : base(message) { }
        public DetermineConfixxVersionException(string message, Exception inner) : base(message, inner) { }
        protected DetermineConfixxVersionException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

    }
}
