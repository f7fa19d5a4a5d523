// Stand-in for System.DirectoryServices.AccountManagement, which Mono lacks: only the members
// Users.cs calls, doing real LDAP against the stand-in directory through Novell.Directory.Ldap.
using System.Collections.Generic;
using Novell.Directory.Ldap;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Domain
    }

    [Flags]
    public enum ContextOptions
    {
        SimpleBind = 1,
        SecureSocketLayer = 2
    }

    /// <summary>
    /// A domain: the server is its name, reached over LDAPS on 636 when the options say
    /// SecureSocketLayer, else on 389.
    /// </summary>
    public class PrincipalContext : IDisposable
    {
        private readonly string _name;
        private readonly string _container;
        private readonly ContextOptions _options;

        public PrincipalContext(ContextType contextType, string name)
            : this(contextType, name, null, ContextOptions.SimpleBind)
        {
        }

        public PrincipalContext(ContextType contextType, string name, string container, ContextOptions options)
        {
            _name = name;
            _container = container;
            _options = options;
        }

        public bool ValidateCredentials(string userName, string password)
        {
            return ValidateCredentials(userName, password, _options);
        }

        /// <summary>
        /// True when a bind as the user succeeds; validated against the whole domain, whatever the
        /// container. Throws when the server can't be reached.
        /// </summary>
        public bool ValidateCredentials(string userName, string password, ContextOptions options)
        {
            bool ssl = (options & ContextOptions.SecureSocketLayer) != 0;
            try
            {
                LdapDirectory.Bind(_name, ssl ? LdapDirectory.SslPort : LdapDirectory.Port, ssl, userName, password);
                return true;
            }
            catch (LdapException e) when (e.ResultCode == LdapException.INVALID_CREDENTIALS)
            {
                return false;
            }
        }

        /// <summary>
        /// Searches anonymously, in the container when one is given, else from the domain's root.
        /// </summary>
        internal List<Principal> FindAll(string filter)
        {
            return Search(_container ?? LdapDirectory.DomainRoot(_name), LdapConnection.SCOPE_SUB, filter);
        }

        internal List<Principal> Search(string searchBase, int scope, string filter)
        {
            bool ssl = (_options & ContextOptions.SecureSocketLayer) != 0;
            LdapConnection connection = LdapDirectory.Connect(_name, ssl ? LdapDirectory.SslPort : LdapDirectory.Port, ssl);
            try
            {
                List<Principal> found = new List<Principal>();
                LdapSearchResults results = connection.Search(searchBase, scope, filter, null, false);
                while (results.hasMore())
                {
                    found.Add(Principal.FromEntry(this, results.next()));
                }
                return found;
            }
            finally
            {
                connection.Disconnect();
            }
        }

        public void Dispose()
        {
        }
    }
}
