/*
 * When the button is clicked, the page signs in at the entered endpoint with the entered username
 * and password, opens the portal with the resulting token, creates a feature service item named
 * from a text box, then shares it. Each step runs only if the steps before it succeeded. Progress
 * and any caught exception text are appended to the output box. The token credential is registered
 * with the identity manager while the steps run, and it is removed on every caught failure after
 * sign-in and at the end.
 */
using System;
using Esri.ArcGISRuntime.Security;
using Esri.ArcGISRuntime.Portal;
using Esri.ArcGISRuntime.Http;
using System.Threading;

namespace esrifeatureservicetester1
{
    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// Set by the click handler once the portal opens; a new page instance serves each request,
        /// so this does not carry over between clicks.
        /// </summary>
        private ArcGISPortal _portal;
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected async void btnCreateFeatureServiceClicked(object sender, EventArgs e)
        {

            // Cleared first so the box shows only this click's messages.
            this.txtOutput.Text = "";

            // Declared outside the try so the later steps can use it and remove it.
            ArcGISTokenCredential transientPortalCredential = null;
            try
            {
                transientPortalCredential = await IdentityManager.Current.GenerateCredentialAsync(this.txtEndpoint.Text, this.txtUsername.Text, this.txtPassword.Text, null) as ArcGISTokenCredential;
                // IdentityManager.Current is shared beyond this page, so the later removals keep
                // this credential from staying registered.
                IdentityManager.Current.AddCredential(transientPortalCredential);
            }
            catch (ArcGISWebException loginException)
            {
                this.txtOutput.Text += "\r\n" + loginException.ToString();
                return;
            }


            try
            {
                // The token is passed here directly as well as being registered above.
                _portal = await ArcGISPortal.CreateAsync(
                    new Uri(this.txtEndpoint.Text), CancellationToken.None, transientPortalCredential.Token);
            }
            catch (Exception portalException)
            {
                this.txtOutput.Text += "\r\n" + portalException.ToString();
                IdentityManager.Current.RemoveCredential(transientPortalCredential);
                return;
            }


            var user = _portal.CurrentUser;
            var name = user.FullName;
            var portalName = _portal.ArcGISPortalInfo.Name;
            this.txtOutput.Text += "\r\nLogged in as " + name + " (" + portalName + ")";




            // The Url is set to the same text as the title.
            var itemToCreate = new ArcGISPortalItem(_portal, ItemType.FeatureService, this.txtFeatureServiceName.Text);
            itemToCreate.Snippet = "New Feature service created by C#!  Gee Whiz!!";
            itemToCreate.Description = "I don’t have money. But what I do have are a very particular set of skills; skills I have acquired over a very long career. Skills that make me a nightmare for people like you. If you let my daughter go now, that’ll be the end of it. I will not look for you, I will not pursue you. But if you don’t, I will look for you, I will find you, and I will kill you.";
            itemToCreate.Tags = new string[] { "Dev Accomplishments", "Very Sad things that make Morgan proud", "Slow Clap" };
            itemToCreate.Url = this.txtFeatureServiceName.Text;

            ArcGISPortalItem itemCreated = null;
            try
            {
                // Later steps use the returned item, not itemToCreate.
                itemCreated = await this._portal.AddItemAsync(itemToCreate);
                this.txtOutput.Text += "\r\ncreated: " + itemCreated.Url;
            }
            catch (ArcGISWebException createFSException)
            {
                this.txtOutput.Text += "\r\n" + createFSException.ToString();
                IdentityManager.Current.RemoveCredential(transientPortalCredential);
                return;
            }

            try
            {
                // If sharing fails, the item created above stays in the portal unshared.
                await itemCreated.ShareAsync(null, true, true);
                this.txtOutput.Text += "\r\nshared: " + itemCreated.Title + " with all the peooples in the world";
            }
            catch (ArcGISWebException shareFSException)
            {
                this.txtOutput.Text += "\r\n" + shareFSException.ToString();
                IdentityManager.Current.RemoveCredential(transientPortalCredential);
                return;
            }
            // The success path removes the credential too.
            IdentityManager.Current.RemoveCredential(transientPortalCredential);


        }
    }
}
