// Stand-in for System.DirectoryServices.Protocols, whose Mono build is not implemented: only the
// members Users.cs calls, binding against the stand-in directory through LdapDirectory.
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace System.DirectoryServices.Protocols
{
    public enum AuthType
    {
        Negotiate
    }

    public class LdapSessionOptions
    {
        public bool SecureSocketLayer { get; set; }
    }

    public class LdapConnection : IDisposable
    {
        private readonly string _host;
        private readonly int _port = LdapDirectory.Port;

        /// <summary>
        /// server is "host" or "host:port".
        /// </summary>
        public LdapConnection(string server)
        {
            string[] parts = server.Split(':');
            _host = parts[0];
            if (parts.Length > 1)
            {
                _port = int.Parse(parts[1]);
            }
            SessionOptions = new LdapSessionOptions();
        }

        public LdapSessionOptions SessionOptions { get; private set; }

        public AuthType AuthType { get; set; }

        /// <summary>
        /// Binds as the account named by the credential; throws an LdapException when that fails.
        /// </summary>
        public void Bind(NetworkCredential credential)
        {
            try
            {
                LdapDirectory.Bind(_host, _port, SessionOptions.SecureSocketLayer, credential.UserName, credential.Password);
            }
            catch (Exception e) when (e is LdapResultException || e is IOException || e is SocketException)
            {
                throw new LdapException(e.Message, e);
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A bind that failed: the credentials were refused or the server could not be reached.
    /// </summary>
    public class LdapException : Exception
    {
        public LdapException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
