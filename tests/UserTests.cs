/*
 * Runs User against a directory and the application settings: password checks over plain and SSL
 * connections, roles taken from group membership, the cached list of users, and direct versus
 * nested group lookups. The user list lives in the process-wide MemoryCache.Default, so one test
 * clears its key before reading and then checks that a later call returns the cached object. The
 * failing-bind case runs in a separate AppDomain with its own copy of the configuration. That
 * domain has its own settings and its own default cache, so the failure neither sees nor disturbs
 * the main domain's cached list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using Jalredex.TicketingSystem.API.Models;
using Xunit;

namespace Jalredex.TicketingSystem.API.Models.Tests
{
    /// <summary>
    /// User as the back end calls it, against the stand-in directory (stubs/directory/start) and
    /// the settings in src/App.config.
    /// </summary>
    public class UserTests
    {
        [Fact]
        public void SignInChecksThePassword()
        {
            Assert.True(new User("user1", "User-Pass-1").ValidateCredentials());
            Assert.False(new User("user1", "wrong").ValidateCredentials());
            // The empty password needs its own case because an LDAP simple bind with a name and an
            // empty password is an unauthenticated bind, which a server may accept.
            Assert.False(new User("user1", "").ValidateCredentials());
        }

        [Fact]
        public void SslSignInChecksThePassword()
        {
            Assert.True(new User("admin1", "Admin-Pass-1").ValidateCredentialsSSL());
            Assert.False(new User("admin1", "wrong").ValidateCredentialsSSL());
            Assert.False(new User("admin1", "").ValidateCredentialsSSL());
        }

        [Fact]
        public void RoleComesFromTheGroupsAndOthersAreNotAuthorized()
        {
            User admin = new User("admin1", "Admin-Pass-1");
            Assert.True(admin.IsInAdminGroup());
            // Role is read only after the group check, as in each case here; "Admin" and "Users"
            // are the only two values seen.
            Assert.Equal("Admin", admin.Role);

            User user = new User("user1", "User-Pass-1");
            Assert.False(user.IsInAdminGroup());
            Assert.Equal("Users", user.Role);

            // A valid account that belongs to neither group gets no role, and QueryGroup reports
            // false.
            User outsider = new User("nogroup1", "Nogroup-Pass-1");
            Assert.False(outsider.QueryGroup());
            Assert.False(outsider.IsInAdminGroup());
            Assert.Null(outsider.Role);
        }

        [Fact]
        public void UsersListHoldsTheUnlockedGroupMembersAndIsCached()
        {
            // Removing the cached list makes this call read the directory.
            MemoryCache.Default.Remove("CacheuserListKey");
            User caller = new User("user1", "User-Pass-1");
            List<User> users = caller.GetAllUsers();

            // Listing users must leave the caller's own credentials unchanged.
            Assert.Equal(new[] { "user1", "User-Pass-1" }, new[] { caller.UserName, caller.Password });
            // admin1 appears twice, so the list is not deduplicated, and nogroup1 is left out.
            Assert.Equal(new[] { "admin1", "admin1", "user1", "user2" }, users.Select(u => u.UserName).OrderBy(n => n));
            User admin = users.First(u => u.UserName == "admin1");
            Assert.Equal("ada", admin.FirstName);
            Assert.Equal(new[] { "TTS-Admins" }, admin.Groups);
            // A User with no credentials gets the very same list object, so the cache is shared
            // across users rather than kept per caller.
            Assert.Same(users, new User().GetAllUsers());
        }

        [Fact]
        public void UsersListIsEmptyWhenTheDirectoryRefusesTheServiceAccount()
        {
            // Copy of the running configuration file with the service password replaced, which
            // makes the directory bind fail.
            string config = Path.GetTempFileName();
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
                .Replace("PASSWORD_PLACEHOLDER", "wrong"));
            AppDomain domain = AppDomain.CreateDomain("wrong service password", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = config
            });
            try
            {
                // DoCallBack needs a static method, and the count comes back through domain data
                // because the callback cannot return a value.
                domain.DoCallBack(CountUsers);
                Assert.Equal(0, domain.GetData("count"));
            }
            finally
            {
                // The domain is left loaded: unloading it aborts its threads, which crashes Mono now and then.
                File.Delete(config);
            }
        }

        /// <summary>
        /// Runs inside the new domain, so it uses that domain's configuration and its empty cache.
        /// </summary>
        private static void CountUsers()
        {
            AppDomain.CurrentDomain.SetData("count", new User().GetAllUsers().Count);
        }

        [Fact]
        public void GroupsAreDirectAndAuthorizationGroupsNested()
        {
            User caller = new User();
            // GetGroups returns direct memberships only, as names.
            Assert.Equal(new[] { "TTS-Admins", "TTS-Users" }, caller.GetGroups("admin1").OrderBy(n => n));
            // GetGroupsList also includes nested groups, so TTS-SuperUsers appears here but not
            // above.
            Assert.Equal(new[] { "TTS-Admins", "TTS-SuperUsers", "TTS-Users" },
                caller.GetGroupsList("admin1").Select(g => g.SamAccountName).OrderBy(n => n));
            // An unknown account gives null, not an empty list.
            Assert.Null(caller.GetGroups("nobody"));
        }
    }
}
