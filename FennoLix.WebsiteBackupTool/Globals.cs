/*
 * Shared enums for licence level, profile type, validation state and version support, plus
 * IHasName for items with a read-only name.
 */
namespace FennoLix.WebsiteBackupTool
{
    public enum LicenceType
    {
        Free,
        Registered,
        Premium
    }

    public enum ProfileType
    {
        /// <summary>
        /// The explicit values keep these numbers fixed even if the members are reordered.
        /// </summary>
        Confixx = 0,
        HostEurope = 1
    }

    public enum ValidationState
    {
        Unknown = 0,
        Valid = 1,
        Invalid = 2
    }

    /// <summary>
    /// Indicates the version support of a selected profile
    /// </summary>
    public enum ProfileVersionSupport
    {
        Supported = 0,
        ProblemsKnown = 1,
        Unsupported = 2
    }

    public interface IHasName
    {
        string Name { get; }
    }
}
