namespace LANNOTRA
{
    public static partial class Utility
    {
        /// <summary>
        /// The found module joins the list of its port, once; the port takes the first module's protocol,
        /// checksum and timeout
        /// </summary>
        public static void AddIOToSearchPort(CIO io)
        {
            ClientInterface client = IOAPI.GetClient(io);
            if (client == null)
                return;
            foreach (CIO known in client)
            {
                if (known.netAddress == io.netAddress && known.useProtocol == io.useProtocol && known.module.ID == io.module.ID)
                    return;
            }
            if (client.Count == 0)
            {
                client.useProtocol = io.useProtocol;
                client.useChecksum = io.useChecksum;
                client.useTimeout = io.useTimeout;
            }
            client.Add(io);
        }
    }
}
