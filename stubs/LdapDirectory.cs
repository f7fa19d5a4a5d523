// Stand-in code, compiled into both replacement assemblies in stubs/ (AccountManagement and
// Protocols): connects to the stand-in directory through Mono's Novell.Directory.Ldap, finds an
// account by sAMAccountName and binds as it.
using System.Text.RegularExpressions;
using Novell.Directory.Ldap;

namespace System.DirectoryServices
{
    internal static class LdapDirectory
    {
        internal const int Port = 389;
        internal const int SslPort = 636;

        /// <summary>
        /// The domain's root entry: corp.example is dc=corp,dc=example.
        /// </summary>
        internal static string DomainRoot(string domain)
        {
            return "dc=" + domain.Replace(".", ",dc=");
        }

        /// <summary>
        /// Escapes a value for use inside a search filter.
        /// </summary>
        internal static string Escape(string value)
        {
            return Regex.Replace(value, @"[\\*()\0]", m => "\\" + ((int)m.Value[0]).ToString("x2"));
        }

        /// <summary>
        /// Opens an anonymous connection, over LDAPS when ssl is set. Throws when the server can't
        /// be reached.
        /// </summary>
        internal static LdapConnection Connect(string host, int port, bool ssl)
        {
            LdapConnection connection = new LdapConnection();
            connection.SecureSocketLayer = ssl;
            connection.Connect(host, port);
            return connection;
        }

        /// <summary>
        /// Finds the entry whose sAMAccountName is userName from the domain's root and binds with
        /// its DN and the password. Throws an LdapException, INVALID_CREDENTIALS for an unknown
        /// user or a wrong or empty password (a bind without password would be anonymous).
        /// </summary>
        internal static void Bind(string host, int port, bool ssl, string userName, string password)
        {
            LdapConnection connection = Connect(host, port, ssl);
            try
            {
                LdapSearchResults found = connection.Search(DomainRoot(host), LdapConnection.SCOPE_SUB,
                    "(sAMAccountName=" + Escape(userName) + ")", new[] { "1.1" }, false);
                if (!found.hasMore() || string.IsNullOrEmpty(password))
                {
                    throw new LdapException("Invalid credentials", LdapException.INVALID_CREDENTIALS, null);
                }
                connection.Bind(found.next().DN, password);
            }
            finally
            {
                connection.Disconnect();
            }
        }
    }
}
