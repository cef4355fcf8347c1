/*
 * Pairs a language code with its display name; ToString returns the name, so list controls that
 * show items by ToString display the name while the code stays attached.
 */
namespace FennoLix.WebsiteBackupTool
{
    public class Language
    {
        private string _Code;
        private string _Name;

        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public Language(string strCode, string strLanguage)
        {
            _Code = strCode;
            _Name = strLanguage;
        }

        public override string ToString()
        {
            return _Name;
        }
    }
}
