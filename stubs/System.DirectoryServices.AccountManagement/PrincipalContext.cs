// Stand-in for System.DirectoryServices.AccountManagement, which Mono lacks: only the members
// Users.cs calls, doing real LDAP against the stand-in directory through LdapDirectory.
using System.Collections.Generic;
using System.Linq;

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
        private readonly string _userName;
        private readonly string _password;

        /// <summary>
        /// A domain context that searches as the given account.
        /// </summary>
        public PrincipalContext(ContextType contextType, string name, string userName, string password)
            : this(contextType, name, null, ContextOptions.SimpleBind)
        {
            _userName = userName;
            _password = password;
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
            catch (LdapResultException e) when (e.ResultCode == LdapResultException.InvalidCredentials)
            {
                return false;
            }
        }

        /// <summary>
        /// Searches as the context's account, or anonymously when it has none, in the container when
        /// one is given, else from the domain's root.
        /// </summary>
        internal List<Principal> FindAll(byte[] filter)
        {
            return Search(_container ?? LdapDirectory.DomainRoot(_name), LdapDirectory.ScopeSubtree, filter);
        }

        internal List<Principal> Search(string searchBase, int scope, byte[] filter)
        {
            bool ssl = (_options & ContextOptions.SecureSocketLayer) != 0;
            using (LdapDirectory directory = new LdapDirectory(_name, ssl ? LdapDirectory.SslPort : LdapDirectory.Port, ssl))
            {
                if (_userName != null)
                {
                    directory.BindAs(_name, _userName, _password);
                }
                return directory.Search(searchBase, scope, filter).Select(entry => Principal.FromEntry(this, entry)).ToList();
            }
        }

        public void Dispose()
        {
        }
    }
}
