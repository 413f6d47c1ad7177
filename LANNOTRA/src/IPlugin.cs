namespace LANNOTRA
{
    /// <summary>
    /// A module's dialog in a plug-in dll, named by the module's descriptor (FORMDLL, NAMESPACE, CLASS)
    /// </summary>
    public interface IPlugin
    {
        void Execute(CIO io, bool ifOffline);
    }
}
