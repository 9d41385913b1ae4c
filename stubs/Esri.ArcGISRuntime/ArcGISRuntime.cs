// A stand-in for the ArcGIS Runtime SDK and the portal it reaches, neither of which can be had here:
// the portal is kept in memory while the site runs. Every task is already complete on return,
// because Mono's ASP.NET does not wait for the page's async void handler.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Esri.ArcGISRuntime.Http;
using Esri.ArcGISRuntime.Portal;

namespace Esri.ArcGISRuntime.Http
{
    public class ArcGISWebException : Exception
    {
        public ArcGISWebException(string message) : base(message)
        {
        }
    }
}

namespace Esri.ArcGISRuntime.Security
{
    public class TokenCredential
    {
        public string Token { get; internal set; }
    }

    public class ArcGISTokenCredential : TokenCredential
    {
    }

    public class IdentityManager
    {
        private readonly ConcurrentDictionary<TokenCredential, bool> _credentials = new ConcurrentDictionary<TokenCredential, bool>();

        public static IdentityManager Current { get; } = new IdentityManager();

        /// <summary>
        /// Any non-empty username and password succeed, and url and options are ignored, whereas
        /// the real SDK has the server check them; the token is a fresh GUID mapped to the username
        /// in ArcGISPortal.Users.
        /// </summary>
        public Task<TokenCredential> GenerateCredentialAsync(string url, string username, string password, object options)
        {
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
            {
                throw new ArcGISWebException("Invalid username or password.");
            }
            var credential = new ArcGISTokenCredential { Token = Guid.NewGuid().ToString("N") };
            ArcGISPortal.Users[credential.Token] = username;
            return Task.FromResult<TokenCredential>(credential);
        }

        public void AddCredential(TokenCredential credential)
        {
            _credentials[credential] = true;
        }

        public void RemoveCredential(TokenCredential credential)
        {
            bool added;
            _credentials.TryRemove(credential, out added);
        }
    }
}

namespace Esri.ArcGISRuntime.Portal
{
    public enum ItemType
    {
        FeatureService
    }

    public class ArcGISPortalUser
    {
        public string FullName { get; internal set; }
    }

    public class ArcGISPortalInfo
    {
        public string Name { get; internal set; }
    }

    public class ArcGISPortal
    {
        // The user behind each token the portal issued, and the items it keeps.
        internal static readonly ConcurrentDictionary<string, string> Users = new ConcurrentDictionary<string, string>();
        private static readonly ConcurrentBag<ArcGISPortalItem> Items = new ConcurrentBag<ArcGISPortalItem>();

        public ArcGISPortalUser CurrentUser { get; private set; }

        public ArcGISPortalInfo ArcGISPortalInfo { get; private set; }

        /// <summary>
        /// No server is contacted, unlike the real SDK: only tokens from GenerateCredentialAsync in
        /// this process are accepted, the user's full name is the login name, and the portal name
        /// is the host of uri.
        /// </summary>
        public static Task<ArcGISPortal> CreateAsync(Uri uri, CancellationToken cancellationToken, string token)
        {
            string username;
            if (token == null || !Users.TryGetValue(token, out username))
            {
                throw new ArcGISWebException("Invalid token.");
            }
            return Task.FromResult(new ArcGISPortal
            {
                CurrentUser = new ArcGISPortalUser { FullName = username },
                ArcGISPortalInfo = new ArcGISPortalInfo { Name = uri.Host }
            });
        }

        public Task<ArcGISPortalItem> AddItemAsync(ArcGISPortalItem item)
        {
            if (string.IsNullOrEmpty(item.Title))
            {
                throw new ArcGISWebException("Item title is required.");
            }
            Items.Add(item);
            return Task.FromResult(item);
        }
    }

    public class ArcGISPortalItem
    {
        /// <summary>
        /// The portal and item type are ignored here; only the title is stored.
        /// </summary>
        public ArcGISPortalItem(ArcGISPortal portal, ItemType type, string title)
        {
            Title = title;
        }

        public string Title { get; private set; }

        public string Snippet { get; set; }

        public string Description { get; set; }

        public string[] Tags { get; set; }

        public string Url { get; set; }

        public string Access { get; private set; }

        public Task<string> ShareAsync(IEnumerable<string> groups, bool everyone, bool organization)
        {
            Access = everyone ? "public" : organization ? "org" : "private";
            return Task.FromResult(Access);
        }
    }
}
