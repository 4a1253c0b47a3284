namespace WindSFTP
{
    /// <summary>
    /// Registry helper that the service creates; nothing calls into it yet.
    /// </summary>
    class ModifyRegistry
    {
    }
}
