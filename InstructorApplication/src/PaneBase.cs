/*
 * Base view model for a dockable pane. It holds a title looked up from resources by ContentId,
 * flags for selection, focus and visibility, an attention marker, and per-manikin support rules.
 * NeedAttentionEventHandler raises or clears the attention marker. Selecting or activating the
 * pane clears it automatically unless the last attention event asked for it to stay.
 * IsManikinSupported checks the explicit restrictions first and falls back to a shared default.
 */
using Zalrevel.ManikinCapabilitiesHelper;
using ElteNoWPF;
using ObsaVex;
using System;
using System.Collections.Generic;
using System.Text;

namespace InstructorApplication
{
    internal class PaneBase : PropertyChangedBase
    {
        string title;
        string contentId;
        bool isSelected;
        bool isActive;
        bool isVisible;
        bool needAttention;
        /// <summary>
        /// Copied from the last attention event; while true, selecting or activating the pane
        /// leaves NeedAttention set.
        /// </summary>
        bool needAttentionDontClear;

        public PaneBase()
        {
        }

        /// <summary>
        /// Explicit per-manikin answers that take precedence over allowNotRestrictedManikins.
        /// </summary>
        private Dictionary<Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum, bool> restrictions = new Dictionary<Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum, bool>();
        private bool allowNotRestrictedManikins = true;
        public void AllowNotRestrictedManikins(bool allow)
        {
            allowNotRestrictedManikins = allow;
        }

        public void RestrictManikin(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum manikinType, bool allow)
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so each manikin type can
            // be restricted only once.
            restrictions.Add(manikinType, allow);
        }
        public bool IsManikinSupported(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum manikinType)
        {
            bool rArr;
            if (restrictions.TryGetValue(manikinType, out rArr))
            {
                return rArr;
            }
            // Example: with restrictions {A: false} and the default true, A gives false and every
            // other type gives true.
            return this.allowNotRestrictedManikins;
        }

        public SessionModeEnum Supported { get; set; }

        /// <summary>
        /// Null until ContentId is first set.
        /// </summary>
        public string Title
        {
            get { return title; }
        }

        // Images (WPF ImageSource) kept as object, so that panes load where WPF is missing (Mono).
        public object ContentSource { get; protected set; }
        public object IconSource { get; protected set; }

        public string ContentId
        {
            get { return contentId; }
            set
            {
                if (contentId != value)
                {
                    contentId = value;
                    // Example: ContentId "Events" looks up resource "PaneName_Events"; if no such
                    // string exists, an exception is thrown.
                    string idtr = "PaneName_" + contentId;
                    title = Properties.Resources.ResourceManager.GetString(idtr);
                    if (title == null)
                        throw new ApplicationException("Unable to find translation for " + idtr);
                    NotifyPropertyChanged(() => ContentId);
                    NotifyPropertyChanged(() => Title);
                }
            }
        }
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    // Only a change to true clears attention; deselecting leaves it as it is.
                    if (value)
                    {
                        if (NeedAttention && !needAttentionDontClear)
                        {
                            NeedAttention = false;
                        }
                    }

                    isSelected = value;

                    NotifyPropertyChanged(() => IsSelected);
                }
            }
        }

        public bool IsActive
        {
            get { return isActive; }
            set
            {
                if (isActive != value)
                {
                    if (value)
                    {
                        if (NeedAttention && !needAttentionDontClear)
                        {
                            NeedAttention = false;
                        }
                    }

                    isActive = value;

                    NotifyPropertyChanged(() => IsActive);
                }
            }
        }
        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                if (isVisible != value)
                {
                    isVisible = value;
                    NotifyPropertyChanged(() => IsVisible);
                }
            }
        }
        public bool NeedAttention
        {
            get { return needAttention; }
            set
            {
                if (needAttention != value)
                {
                    needAttention = value;
                    NotifyPropertyChanged(() => NeedAttention);
                }
            }
        }
        public void NeedAttentionEventHandler(object sender, NeedAttentionArgs e)
        {
            // A clear request wins. Otherwise attention is raised only when the pane is not
            // selected, or when the event forces it.
            if (e.ClearAttention)
            {
                NeedAttention = false;
            }
            else if (!IsSelected || e.SetPropertyEvenIfSelected)
            {
                NeedAttention = true;
            }
            // Stored even for a clear request, so the next selection change follows the latest
            // event.
            needAttentionDontClear = e.SetPropertyEvenIfSelected;
        }
    }
}
