namespace InstructorApplication
{
    /// <summary>
    /// Pane for controlling the session (start, pause, fast forward through the session
    /// commands); it follows the paused state of the session.
    /// </summary>
    class SessionControlPane : PaneBase
    {
        bool isPaused;

        public SessionControlPane()
        {
            ContentId = "SessionControl";
        }

        public bool IsPaused
        {
            get { return isPaused; }
        }

        public void SetPaused(bool paused)
        {
            if (isPaused == paused)
                return;
            isPaused = paused;
            NotifyPropertyChanged(() => IsPaused);
        }
    }
}
