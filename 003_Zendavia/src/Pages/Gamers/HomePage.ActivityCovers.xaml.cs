/*
 * Tracks which hovered card mask is active for each of four home-page cards (search, random game,
 * random media, recommendations), and derives the page's busy state and wait message from its
 * state flags. Each cursor-over handler takes the TransparentCover that raised the event, walks up
 * to its nearest IVisualMemberControl ancestor and stores it in that card's own field, so the four
 * cards never share a slot. The wait message checks searching before retrieving: with both flags
 * set it shows the search-results message, with only retrieving it shows "Retrieving...", and
 * otherwise it falls back to the base message.
 */
using Zendavia.Abstractions;
using Zendavia.Attributes;
using Zendavia.Behaviors;
using Zendavia.Behaviors.GameMedia;
using Zendavia.Contracts.Clients;
using Zendavia.Controls.Layout;
using Zendavia.Enums;
using Zendavia.Helpers;
using Zendavia.Models;
using Zendavia.Models.Errors;
using Zendavia.Models.Movies;
using Zendavia.Models.PageInformation;
using Zendavia.Models.Recommending;
using Zendavia.Models.Search.Gamers;
using Zendavia.Settings;
using Zendavia.Spatial;
using Zendavia.Spatial.Constellations;
using Zendavia.ViewModels.Core;
using Zendavia.ViewModels.Kollections;
using Zendavia.ViewModels.Moviegoers;
using Zendavia.ViewModels.Spatial;
using System.Runtime.CompilerServices;
using System.Timers;

namespace Zendavia.Pages.Gamers;

public partial class HomePage : CoreContentPage, IPageWithInformation
{

    #region Methods

    #region Event Handlers

    #region Card Events

    #region IsCursorOver Properties

    #region Search Mask

    /// <summary>
    /// Runs on every cursor-over change, entering or leaving, because the event arguments are not
    /// read, so the field keeps the last search mask the cursor touched.
    /// </summary>
    private void SearchActivityCover_IsCursorOverChanged(object? sender, CursorOverEventArgs e)
    {
        // Senders that are not a TransparentCover are ignored and leave the stored mask as it was.
        if (sender is TransparentCover cover)
        {
            // The cover sits inside the mask control, so the mask is reached by walking up the
            // visual tree rather than taken from the sender itself.
            var mask = cover.FindAncestor<IVisualMemberControl>();
            // A cover with no IVisualMemberControl ancestor changes nothing, so the previous mask
            // stays stored.
            if (mask != null)
            {
                // Assigns only when a different mask is found; the same mask again leaves the
                // field untouched.
                if (this.activeSearchMask != mask)
                {
                    this.activeSearchMask = mask;
                }
            }
        }
    }

    #endregion Search Mask

    #region Random Game Card

    /// <summary>
    /// Works like the search handler, but stores the result in the random game card's field.
    /// </summary>
    private void RandomGameActivityCover_IsCursorOverChanged(object? sender, CursorOverEventArgs e)
    {
        if (sender is TransparentCover cover)
        {
            var mask = cover.FindAncestor<IVisualMemberControl>();
            if (mask != null)
            {
                if (this.activeRandomGameMask != mask)
                {
                    this.activeRandomGameMask = mask;
                }
            }
        }
    }
    #endregion Random Game Card

    #region Random Media Card

    /// <summary>
    /// Works like the search handler, but stores the result in the random media card's field.
    /// </summary>
    private void MediaActivityCover_IsCursorOverChanged(object? sender, CursorOverEventArgs e)
    {
        if (sender is TransparentCover cover)
        {
            var mask = cover.FindAncestor<IVisualMemberControl>();
            if (mask != null)
            {
                if (this.activeRandomMediaMask != mask)
                {
                    this.activeRandomMediaMask = mask;
                }
            }
        }
    }

    #endregion Random Media Card

    #region Recommendations Card

    /// <summary>
    /// Works like the search handler, but stores the result in the recommendations card's field.
    /// </summary>
    private void RecommendationsActivityCover_IsCursorOverChanged(object? sender, CursorOverEventArgs e)
    {
        if (sender is TransparentCover cover)
        {
            var mask = cover.FindAncestor<IVisualMemberControl>();
            if (mask != null)
            {
                if (this.activeGameProfileRecommendationsMask != mask)
                {
                    this.activeGameProfileRecommendationsMask = mask;
                }
            }
        }
    }


    #endregion Recommendations Card

    #endregion IsCursorOver Properties

    #endregion Card Events

    #endregion Event Handlers

    #endregion Methods

    #region Properties

    #region IPageInformation

    #region Overriden from CoreContentPage

    /// <summary>
    /// True when any one of the busy, loading, retrieving or searching flags is set; for example,
    /// retrieving alone makes the page busy even when the busy flag is clear.
    /// </summary>
    public override bool Busy
        => this.BaseStateFlags.HasFlag(ViewModelStateFlags.IsBusy) ||
           this.BaseStateFlags.HasFlag(ViewModelStateFlags.IsLoading) ||
           this.BaseStateFlags.HasFlag(ViewModelStateFlags.IsRetrieving) ||
           this.BaseStateFlags.HasFlag(ViewModelStateFlags.IsSearching);

    /// <summary>Gets a flag indicating whether any recommended media is available.</summary>
    public bool HasMedia
        => this.AllRecommendedMedia != null &&
           this.AllRecommendedMedia.Any();

    /// <summary>Gets a flag indicating whether an active game is set.</summary>
    public bool HasGame
        => this.ActiveGame != null;

    /// <summary>Gets the waiting indicator message.</summary>
    /// <value>The waiting indicator message.</value>
    public override string WaitIndicatorMessage
        => this.BaseStateFlags.HasFlag(ViewModelStateFlags.IsSearching) ?
            this.SearchResultsIndicatorMessage :
            this.BaseStateFlags.HasFlag(ViewModelStateFlags.IsRetrieving) ?
            "Retrieving..." :
            base.WaitIndicatorMessage;

    #endregion Overriden from CoreContentPage

    #endregion IPageInformation

    #endregion Properties
}
