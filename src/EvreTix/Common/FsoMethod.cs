namespace EvreTix.Common
{
    /// <summary>
    /// What FileSystemObject.IsExist looks for.
    /// </summary>
    public enum FsoMethod
    {
        Folder,
        File
    }
}
