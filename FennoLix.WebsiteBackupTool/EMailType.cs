/*
 * Mail delivery options, where Unknown is the zero default.
 */
namespace FennoLix.WebsiteBackupTool
{
    public enum EMailType
    {
        Unknown = 0,
        Client = 1,
        Smtp = 2
    }
}
