/*
 * Represents a directory user and runs its Active Directory lookups: checking credentials,
 * deriving the user's role from group membership, and listing members of configured groups.
 * IsInAdminGroup calls QueryGroup only while Role is blank, and QueryGroup hands its search result
 * to BindProperties, which sets Role to "Admin" or "Users". GetAllUsers serves a process-wide
 * cached list built by GetActiveDirectoryUsers. That method opens one static PrincipalContext from
 * service-account settings and gathers members through GetGroupUsers. Group names and service
 * credentials are read from appSettings.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.Protocols;
using System.Linq;
using System.Net;
using System.Runtime.Caching;
using System.Text;
using System.Configuration;


namespace Jalredex.TicketingSystem.API.Models
{
    public class User
    {
        /// <summary>
        /// Only this constructor sets _users to an empty list. The credential constructor leaves it
        /// null until GetAllUsers assigns it.
        /// </summary>
        public User()
        {
            _users = new List<User>();
        }

        /// <summary>
        /// Used for credential checks, and by GetActiveDirectoryUsers to build the service account
        /// whose context becomes _pc.
        /// </summary>
        public User(string userName, string password)
        {
            UserName = userName;
            Password = password;
        }

        #region "Properties"
        public string FirstName
        {
            get; set;
        }
        /// <summary>
        /// GetGroupUsers fills this with just the one group through which the user was found.
        /// </summary>
        public List<string> Groups
        {
            get;set;
        }
        public string LastName
        {
            get;set;
        }
        /// <summary>
        /// Holds "Admin" or "Users" when set by BindProperties or GetInMemoryUsers. Blank means no
        /// role has been looked up yet.
        /// </summary>
        public string Role
        {
            get;set;
        }
        public string UserName
        {
            get;set;
        }
        public string Password
        {
            get;set;
        }
        public string Email
        {
            get;set;
        }
        #endregion

        //Returns whether the user has Admin privileges in the Windows AD Security group
        public bool IsInAdminGroup()
        {
            bool isInAdminGroup = false;
            // The directory is queried only when no role is set, so a Role that is already set is
            // never refreshed. QueryGroup's return value is ignored, so any lookup failure leaves
            // Role blank and the answer false.
            if (string.IsNullOrWhiteSpace(Role))
            {
                QueryGroup();
            }
            if (Role == "Admin")
            {
                isInAdminGroup = true;
            }

            return isInAdminGroup;
        }

        /// <summary>
        /// Returns true whenever the search ran, even if no account matched and Role stays unset.
        /// Returns false when the search throws or when BindProperties finds neither configured
        /// group.
        /// </summary>
        public bool QueryGroup()
        {
            try
            {
                // The user name is escaped before it enters the samaccountname filter, so
                // characters such as * or ( match literally instead of changing the filter.
                using (DirectoryEntry entry = new DirectoryEntry("LDAP://corp.example", ConfigurationManager.AppSettings["ServiceName"], ConfigurationManager.AppSettings["ServicePassword"]))
                using (DirectorySearcher search = new DirectorySearcher(entry)
                {
                    SearchScope = System.DirectoryServices.SearchScope.Subtree,
                    Filter = "(&(objectClass=person)(samaccountname=" + EscapeLdapFilterValue(UserName) + "))"
                })
                {
                    SearchResult result = search.FindOne();
                    if (result != null)
                    {
                        // BindProperties throws when neither group matches. That exception reaches
                        // the general catch below and becomes false.
                        BindProperties(result);
                    }
                    return true;
                }
            }
            catch (DirectoryServicesCOMException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Escapes the special characters of a value used inside an LDAP search filter
        /// </summary>
        /// <param name="value">Filter value</param>
        /// <returns>Escaped value</returns>
        private static string EscapeLdapFilterValue(string value)
        {
            // Null and empty input are returned unchanged.
            if (string.IsNullOrEmpty(value))
                return value;

            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                // Each filter metacharacter becomes a backslash followed by its two-digit hex
                // code, so "a*b(" becomes "a\2ab\28". All other characters pass through as they
                // are.
                switch (c)
                {
                    case '\\':
                        escaped.Append("\\5c");
                        break;
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(c);
                        break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Validates the given credentials against Active directory Domain
        /// </summary>
        /// <returns>true or false</returns>
        public bool ValidateCredentials()
        {
            using (PrincipalContext context = new PrincipalContext(
            ContextType.Domain, "corp.example", "DOC",
                ContextOptions.SecureSocketLayer | ContextOptions.SimpleBind))
            {
                // Tries SSL with simple bind first and, only if that fails, retries with the
                // two-argument overload. A true result from either attempt counts as valid.
                bool valid = context.ValidateCredentials(UserName, Password, ContextOptions.SecureSocketLayer | ContextOptions.SimpleBind);
                if (!valid)
                {
                    valid = context.ValidateCredentials(UserName, Password);
                }
                return valid;
            }
        }

        /// <summary>
        /// Creates a domain context with the current credentials, to do any LDAP query operations.
        /// </summary>
        /// <returns>The context, or null when the credentials are not valid</returns>
        public PrincipalContext ValidateCredentialsForUsers()
        {
            // The context is bound with the same credentials it then validates. The plain check is
            // tried before SSL with simple bind.
            PrincipalContext principalContext = new PrincipalContext(ContextType.Domain, "corp.example", UserName, Password);
            if (!principalContext.ValidateCredentials(UserName, Password)
                && !principalContext.ValidateCredentials(UserName, Password, ContextOptions.SecureSocketLayer | ContextOptions.SimpleBind))
            {
                // On failure the context is disposed and null is returned. On success the caller
                // owns the returned context; _pc keeps it for the life of the process.
                principalContext.Dispose();
                return null;
            }
            return principalContext;
        }


        public bool ValidateCredentialsSSL()
        {
            try
            {
                // Appends port 636 and turns on SSL, so the Ldap setting must hold a host name
                // without a port.
                using (LdapConnection connection = new LdapConnection(ConfigurationManager.AppSettings["Ldap"] + ":636"))
                {
                    NetworkCredential credentials = new NetworkCredential(UserName, Password, ConfigurationManager.AppSettings["Ldap"]);

                    connection.SessionOptions.SecureSocketLayer = true;
                    connection.AuthType = AuthType.Negotiate;
                    // Bind throws LdapException for rejected credentials or an unreachable server,
                    // and that becomes false. Other exception types propagate to the caller.
                    connection.Bind(credentials);
                }

                return true;
            }
            catch (LdapException) { return false; }
        }
        /// <summary>
        /// holds the current user's role
        /// </summary>
        /// <param name="searchResult">Search result</param>
        private void BindProperties(SearchResult searchResult)
        {
            // Group DNs are matched by substring, so a configured name also matches any group
            // whose DN contains it. An admin match stops the loop at once, while a user match
            // keeps scanning in case an admin group follows, so admin wins whatever the order.
            foreach (var grp in searchResult.Properties["memberOf"])
            {
                if (grp.ToString().Contains(ConfigurationManager.AppSettings["AdminGroupName"]))
                {
                    Role = "Admin";
                    break;
                }
                else if (grp.ToString().Contains(ConfigurationManager.AppSettings["GroupName"]))
                {
                    Role = "Users";
                }
            }

            // If Role was already set before this call, the throw is skipped even when no group
            // matched.
            if (string.IsNullOrEmpty(Role))
            {
                throw new Exception("User not authorized");
            }
        }

        /// <summary>
        /// A static key, so every instance reads and writes the same list in MemoryCache.Default.
        /// </summary>
        private static string userListKey = "CacheuserListKey";
        private List<User> _users = null;

        /// <summary>
        /// Gets all the users
        /// </summary>
        /// <returns></returns>
        public List<User> GetAllUsers()
        {
            ObjectCache cache = MemoryCache.Default;
            CacheItemPolicy policy = new CacheItemPolicy();
            // The expiry is sliding: each read pushes it back, so the list refreshes only after a
            // full hour with no reads.
            policy.SlidingExpiration = new TimeSpan(1, 0, 0);
            if (cache.Get(userListKey) == null)
            {
                string grpName = ConfigurationManager.AppSettings["GroupName"];
                string adminGrp = ConfigurationManager.AppSettings["AdminGroupName"];
                string superGroup = ConfigurationManager.AppSettings["SuperUser"];
                _users = GetActiveDirectoryUsers(grpName, adminGrp, superGroup);
                // A null or empty result is not cached, so the next call queries the directory
                // again instead of serving an empty list for an hour.
                if (_users != null && _users.Count > 0)
                    cache.Add(userListKey, _users, policy);
            }
            else
            {
                // The cached list instance itself is returned, so a caller that changes it also
                // changes what later callers receive.
                _users = cache.Get(userListKey) as List<User>;
            }
            return _users;
        }
        /// <summary>
        /// Static and created once per process. If the service credentials fail, it stays null and
        /// creation is retried on the next uncached call.
        /// </summary>
        static PrincipalContext _pc = null;
        private List<User> GetActiveDirectoryUsers(string groupName, string adminGroupName, string superAdminGroupName)
        {
            List<User> users = new List<User>();
            try
            {
                if (_pc == null)
                {
                    _pc = new User(ConfigurationManager.AppSettings["UsersServiceName"],
                        ConfigurationManager.AppSettings["UsersServicePassword"]).ValidateCredentialsForUsers();
                }
                // Groups are read in this order: super-user, admin, then regular, and any group
                // whose setting is blank is skipped. A member of several groups is added once per
                // group, and each entry lists only that group.
                if (!string.IsNullOrWhiteSpace(superAdminGroupName))
                {
                    GetGroupUsers(superAdminGroupName, users);
                }
                if (!string.IsNullOrWhiteSpace(adminGroupName))
                {
                    GetGroupUsers(adminGroupName, users);
                }
                if (!string.IsNullOrWhiteSpace(groupName))
                {
                    GetGroupUsers(groupName, users);
                }
            }
            catch (Exception)
            {
                // A failure in any group discards the users already gathered from earlier groups
                // and returns an empty list, which GetAllUsers then leaves uncached.
                return new List<User>();
            }
            return users;
        }

        /// <summary>
        /// Gets users based on the groupName
        /// </summary>
        /// <param name="groupName">AD Group Details</param>
        /// <param name="users">List the group's users are added to</param>
        static private void GetGroupUsers(string groupName, List<User> users)
        {
            GroupPrincipal grpPrincipal = null;
            try
            {
                grpPrincipal = GroupPrincipal.FindByIdentity(_pc, groupName);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // An unknown group name yields null and adds nobody.
            if (grpPrincipal != null)
            {
                // GetMembers without arguments returns direct members only. The cast below keeps
                // only user principals, so nested groups and other principal types are skipped.
                var members = grpPrincipal.GetMembers();
                foreach (Principal item in members)
                {
                    UserPrincipal userPrincipal = item as UserPrincipal;
                    
                    // Locked-out accounts are left out. The user name, given name and surname are
                    // lowercased, and a missing name part becomes an empty string, while Email is
                    // copied as found and may be null.
                    if (userPrincipal != null && !userPrincipal.IsAccountLockedOut())
                    {
                        users.Add(new User
                        {
                            UserName = userPrincipal.SamAccountName.ToLower(),
                            FirstName = !string.IsNullOrEmpty(userPrincipal.GivenName) ? userPrincipal.GivenName.ToLower() : "",
                            LastName = !string.IsNullOrEmpty(userPrincipal.Surname) ? userPrincipal.Surname.ToLower() : "",
                            Email = userPrincipal.EmailAddress,
                            Groups = new List<string> { groupName }
                        });
                    }
                }

            }
        }

        public List<User> GetInMemoryUsers()
        {
            // A fixed list built fresh on each call without touching the directory. Names keep
            // their case, unlike GetGroupUsers, only some entries carry a Role, and several share
            // one email address.
            return new List<User>
            {
                new User { UserName="Sam Carter", Email="scarter@corp.example" },
                new User { UserName="Jordan Blake", Email="jblake@corp.example" },
                new User { UserName="Casey Morgan", Email="cmorgan@corp.example" },
                new User { UserName="Taylor Reed", Email="treed@corp.example" },
                new User { UserName="Drew Harper", Email="dharper@corp.example" },
                new User { UserName="Jamie Ellis", Email="jellis@corp.example" },
                new User { UserName="Riley Quinn", Email="rquinn@corp.example" },
                new User { UserName="TTSAdmin", Email="TTSAdmin@corp.example", Role="Admin" },
                new User { UserName="tts1", Email="tts1@corp.example", Role="Users" },
                new User { UserName="tts2", Email="tts2@corp.example" },
                new User { UserName="tsadmin", Email="dev.contact@vendor.example", Role="Admin" },
                new User { UserName="tsuser1", Email="dev.contact@vendor.example", Role="Users" },
                new User { UserName="tsuser2", Email="dev.contact@vendor.example", Role="Users" }
            };
        }

        public string[] GetGroups(string username)
        {
            string[] groupnames = null;
            // Binds to the configured Ldap server and LdapContainer with simple bind and no
            // explicit credentials.
            using (PrincipalContext ctxGroups = new PrincipalContext(ContextType.Domain, ConfigurationManager.AppSettings["Ldap"],
                ConfigurationManager.AppSettings["LdapContainer"], ContextOptions.SimpleBind))
            {
                using (UserPrincipal user = UserPrincipal.FindByIdentity(ctxGroups, username))
                {
                    if (user != null)
                    {
                        // Returns the SamAccountName of each group from GetGroups, or null when
                        // the user is not found.
                        groupnames = user.GetGroups().Select(x => x.SamAccountName).ToArray();
                    }
                }
            }
            return groupnames;
        }

        /// <summary>
        /// Gets all groups for a particular user
        /// </summary>
        /// <param name="userName">AD user name</param>
        /// <returns>List of Groups for the user</returns>
        public List<GroupPrincipal> GetGroupsList(string userName)
        {
            List<GroupPrincipal> groupsList = new List<GroupPrincipal>();

            PrincipalContext pContext = new PrincipalContext(
            ContextType.Domain, ConfigurationManager.AppSettings["Ldap"], ConfigurationManager.AppSettings["LdapContainer"],
                ContextOptions.SimpleBind);

            UserPrincipal adUser = UserPrincipal.FindByIdentity(pContext, userName);
            if (adUser != null)
            {
                // GetAuthorizationGroups also returns groups reached through nesting. Only
                // GroupPrincipal items are kept, and an unknown user yields an empty list rather
                // than null.
                System.DirectoryServices.AccountManagement.PrincipalSearchResult<Principal> groups =
                    adUser.GetAuthorizationGroups();

                foreach (Principal item in groups)
                {
                    GroupPrincipal itemGrp = item as GroupPrincipal;
                    if (itemGrp != null)
                        groupsList.Add(itemGrp);
                }
            }

            return groupsList;
        }

    }

    /// <summary>
    /// Carries an email and password pair; its property names are lowercase, unlike those on User.
    /// </summary>
    public class UserDto
    {
        public string email
        {
            get;set;
        }

        public string password
        {
            get;
            set;
        }
    }
}
