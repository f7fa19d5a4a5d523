// Stand-in for System.DirectoryServices.AccountManagement (see PrincipalContext.cs): users and
// groups read from the stand-in directory.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public abstract class Principal : IDisposable
    {
        internal PrincipalContext Context { get; set; }

        internal string DistinguishedName { get; set; }

        public string SamAccountName { get; internal set; }

        /// <summary>
        /// A groupOfNames entry becomes a GroupPrincipal, any other a UserPrincipal.
        /// </summary>
        internal static Principal FromEntry(PrincipalContext context, LdapEntry entry)
        {
            Principal principal;
            if (entry.Values("objectClass").Contains("groupOfNames", StringComparer.OrdinalIgnoreCase))
            {
                principal = new GroupPrincipal(context) { Members = entry.Values("member") };
            }
            else
            {
                principal = new UserPrincipal(context)
                {
                    GivenName = entry.Values("givenName").FirstOrDefault(),
                    Surname = entry.Values("sn").FirstOrDefault(),
                    EmailAddress = entry.Values("mail").FirstOrDefault(),
                    LockoutTime = entry.Values("lockoutTime").FirstOrDefault()
                };
            }
            principal.DistinguishedName = entry.DN;
            principal.SamAccountName = entry.Values("sAMAccountName").FirstOrDefault();
            return principal;
        }

        /// <summary>
        /// Disposing does nothing in this stub, unlike the library, where it releases the
        /// principal's underlying directory objects.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class GroupPrincipal : Principal
    {
        public GroupPrincipal(PrincipalContext context)
        {
            Context = context;
            Members = new string[0];
        }

        internal string[] Members { get; set; }

        /// <summary>
        /// The group whose sAMAccountName or cn is identityValue; null when none.
        /// </summary>
        public static GroupPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            // When several entries match, this stub returns the first, unlike the library, which
            // throws MultipleMatchesException; the same holds for UserPrincipal.FindByIdentity.
            return context.FindAll(LdapDirectory.And(LdapDirectory.Equal("objectClass", "groupOfNames"),
                LdapDirectory.Or(LdapDirectory.Equal("sAMAccountName", identityValue), LdapDirectory.Equal("cn", identityValue))))
                .FirstOrDefault() as GroupPrincipal;
        }

        /// <summary>
        /// The direct members: users as UserPrincipal, nested groups as GroupPrincipal.
        /// </summary>
        public PrincipalSearchResult<Principal> GetMembers()
        {
            return new PrincipalSearchResult<Principal>(
                Members.SelectMany(member => Context.Search(member, LdapDirectory.ScopeBase, LdapDirectory.Present("objectClass"))));
        }
    }

    public class UserPrincipal : Principal
    {
        public UserPrincipal(PrincipalContext context)
        {
            Context = context;
        }

        public string GivenName { get; internal set; }

        public string Surname { get; internal set; }

        public string EmailAddress { get; internal set; }

        internal string LockoutTime { get; set; }

        /// <summary>
        /// Locked while lockoutTime is set and not 0.
        /// </summary>
        public bool IsAccountLockedOut()
        {
            return !string.IsNullOrEmpty(LockoutTime) && LockoutTime != "0";
        }

        /// <summary>
        /// The user whose sAMAccountName is identityValue; null when none.
        /// </summary>
        public static UserPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            return context.FindAll(LdapDirectory.And(LdapDirectory.Equal("objectClass", "person"),
                LdapDirectory.Equal("sAMAccountName", identityValue))).FirstOrDefault() as UserPrincipal;
        }

        /// <summary>
        /// The groups that list the user as a member.
        /// </summary>
        public PrincipalSearchResult<Principal> GetGroups()
        {
            return new PrincipalSearchResult<Principal>(GroupsOf(DistinguishedName));
        }

        /// <summary>
        /// The user's groups and every group they are nested in.
        /// </summary>
        public PrincipalSearchResult<Principal> GetAuthorizationGroups()
        {
            // This stub returns every groupOfNames entry the user is nested in, whereas the
            // library's GetAuthorizationGroups returns only security groups.
            List<Principal> groups = new List<Principal>();
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            Queue<string> pending = new Queue<string>();
            pending.Enqueue(DistinguishedName);
            while (pending.Count > 0)
            {
                foreach (Principal group in GroupsOf(pending.Dequeue()))
                {
                    if (seen.Add(group.DistinguishedName))
                    {
                        groups.Add(group);
                        pending.Enqueue(group.DistinguishedName);
                    }
                }
            }
            return new PrincipalSearchResult<Principal>(groups);
        }

        /// <summary>
        /// The groups that list the given entry as a member.
        /// </summary>
        private List<Principal> GroupsOf(string distinguishedName)
        {
            return Context.FindAll(LdapDirectory.And(LdapDirectory.Equal("objectClass", "groupOfNames"),
                LdapDirectory.Equal("member", distinguishedName)));
        }
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>, IDisposable
    {
        private readonly List<T> _items;

        internal PrincipalSearchResult(IEnumerable<T> items)
        {
            _items = new List<T>(items);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
        }
    }
}
