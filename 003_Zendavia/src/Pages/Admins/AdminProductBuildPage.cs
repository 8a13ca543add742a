/*
 * Opens a product's file for the current Kreator, or sends the user to the Kreator or gamer
 * editor, and closes popups when leaving the page. StartProductBuild first closes the link popup.
 * Once it is closed, it fetches the attachment for ProductId and opens its file URL. Without a
 * Kreator, it falls back to the Kredential, then the gamer, then a help message. The back,
 * background and toggle handlers share Messages.ShopPopupStack, closing popups before returning
 * home.
 */
namespace Zendavia.Pages.Admins;

public partial class AdminProductBuildPage : Zendavia.Controls.Layout.CoreContentPage
{
    public AdminProductBuildPage()
    {
        InitializeComponent();
        App.OpenAlbumUpdates.Clear();

        // The handler is attached on each construction and acts only on a true value, moving
        // keyboard focus back to MainGrid when the update callback reports it closed.
        Messages.UpdateCallback.IsClosedCallback += (sender, isClosed) =>
        {
            if (isClosed)
            {
                if (MainGrid != null) MainGrid.Focus(Microsoft.UI.Xaml.FocusState.Programmatic);
            }
        };
    }

    private async void StartProductBuild()
    {
        try
        {
            if (App.CurrentKreator != null)
            {
                // Search is a local async void that ClosePopup runs after ProductBotLinkPopup
                // closes. Because it returns void, its own try/catch handles failures the outer
                // try cannot see.
                async void Search()
                {
                    try
                    {
                    // GetKreatorAsync takes a callback and ProductId. In the callback, a non-null
                    // Result is cast to KreatorAttachment; otherwise Message carries the error
                    // text.
                    await Connect.Client.GetKreatorAsync(async a =>
                    {
                        try
                        {
                        if (a.Result != null)
                        {
                            GetFiles.KreatorAttachment att = (GetFiles.KreatorAttachment)a.Result;
                            // The title comes from the first id that is set, in the order product,
                            // group product, album. If none is set it stays empty, and the suffix
                            // becomes just "/".
                            string productname = "";

                            if (att.ProductId != null)
                            {
                                productname = att.Product.Title;
                            }
                            else if (att.GroupProductId != null)
                            {
                                productname = att.GroupProduct.Title;
                            }
                            else if (att.AlbumInfoId != null)
                            {
                                productname = att.AlbumInfo.Title;
                            }

                            // The URL is ApiUrl + "/api/file/version/" + file id. A .pdf file
                            // (extension compared lowercased) gets "?view=true"; any other file
                            // gets "/" + title with spaces turned to underscores, so "Red Cape"
                            // gives "/Red_Cape".
                            await LormeDor.Launch.UriLauncher.OpenUrl(Connect.Settings.ApiUrl + "/api/file/version/" + att.File.Id +
                                (Path.GetExtension(att.File.Name).ToLower() == ".pdf" ? "?view=true" : ($"/{productname}".Replace(" ", "_"))));
                        }
                        else
                        {
                            // The error is shown through ViewWebPage first, and ShowPopup is used
                            // only if that call throws.
                            if (Messages.UpdateCallback != null) Messages.UpdateCallback.IsClosed = true;
                            try
                            {
                                MainPage.ViewWebPage($"An error has occurred while fetching this product: {a.Message} -- Please contact support if the problem persist.");
                            }
                            catch
                            {
                                MainPage.ShowPopup($"An error has occurred while fetching this product: {a.Message} -- Please contact support if the problem persist.");
                            }
                        }
                        }
                        catch (Exception ex)
                        {
                            LormeDor.Diagnostics.Logger.Log("AdminProductBuildPage.StartProductBuild", ex);
                            MainPage.ShowPopup("StartProductBuild: " + ex.Message, 20000);
                        }
                    }, ProductId);
                    }
                    catch (Exception ex)
                    {
                        LormeDor.Diagnostics.Logger.Log("AdminProductBuildPage.StartProductBuild", ex);
                        MainPage.ShowPopup("StartProductBuild: " + ex.Message, 20000);
                    }
                }

                await MainPage.ClosePopup(this.ProductBotLinkPopup, Search);
            }
            else if (App.KredentialId != null)
            {
                // With no current Kreator, a Kredential leads to EditKreatorPage after the link
                // popup is closed through MainPage's handler with null sender and args.
                MainPage.ProductBotLink_Closed(null, null);
                App.ViewPage(new EditKreatorPage());
            }
            else if (App.GamerId != null)
            {
                MainPage.ProductBotLink_Closed(null, null);
                App.ViewPage(new EditGamerPage());
            }
            else
            {
                // With no Kreator, Kredential or gamer, setup instructions are shown with a delay
                // of 20000.
                if (Messages.UpdateCallback != null) Messages.UpdateCallback.IsClosed = true;
                MainPage.ShowPopup("Please construct a Kreator first, by visiting the site at https://creators-portal.example/creators. If you already have a Kreator, please login through that site to generate a link key. If you are a new Kreator, you will need to create a Kredential first. Once logged in, go to My Creators, and check if a link key already exists. If so, you can copy it, otherwise, create one by clicking the green chain button. Then once that is done, be sure to click the button again, and then copy and paste that code into this and the chain button.", delay: 20000);
            }
        }
        catch (Exception ex)
        {
            LormeDor.Diagnostics.Logger.Log("AdminProductBuildPage.StartProductBuild", ex);
            MainPage.ShowPopup("StartProductBuild: " + ex.Message, 20000);
        }
    }

    public void CloseApp()
    {
        try
        {
            // CloseShopPopup is given null arguments, and any exception in this sequence is
            // swallowed.
            ProductViewPage.CloseShopPopup(null!, null!);

            App.ViewPage(true);
            MainPage.ViewHome();
        }
        catch
        {
        }
    }

    public void ButtonToggle(GamerBars gamerBars)
    {
        // Every entry on ShopPopupStack is passed to both the local and the marketplace close
        // routines, and only GamerBars.Back then leaves the page.
        foreach (var content in Messages.ShopPopupStack)
        {
            CloseLocalPopup(content);
            AtlasMarketplace.CloseShopPopup(content);
        }

        if (gamerBars == GamerBars.Back)
        {
            CloseApp();
        }
    }

    public CoreGrid Grid()
    {
        return MainGrid;
    }

    public void BackgroundClick(System.Object? sender, TouchEventArgs? e)
    {
        try
        {
            // ViewPage(true) runs here and again inside CloseApp before the home view opens.
            App.ViewPage(true);
            CloseApp();
        }
        catch (Exception ex)
        {
            MainPage.ShowPopup("BackgroundClick: " + ex.Message, 20000);
        }
    }

    public void BackClick(object? sender, TouchEventArgs? e)
    {
        try
        {
            // With more than one entry on ShopPopupStack, a back press only calls CloseLocalPopup,
            // so the page is left once at most one remains.
            if (Messages.ShopPopupStack.Count > 1)
            {
                CloseLocalPopup();
                return;
            }

            App.ViewPage(true);
            MainPage.ViewHome();
        }
        catch
        {
        }
    }

    private void ClosePopup(object? sender, TouchEventArgs? e)
    {
        try
        {
            CloseLocalPopup();
            // After the popup closes, focus returns to ProductIdEntry, and errors are ignored.
            ProductIdEntry.Focus();
        }
        catch
        {
        }
    }
}
