namespace InstructorApplication
{
    /// <summary>
    /// Pane for the theme of the session; created with the others, but not listed among the
    /// panes shown.
    /// </summary>
    class ThemeControlPane : PaneBase
    {
        public ThemeControlPane()
        {
            ContentId = "ThemeControl";
        }
    }
}
