namespace ElteNoWPF.InstructorInfo
{
    /// <summary>
    /// Information for the instructor, checked when the main window opens. Neither the scenario
    /// nor the server carries such information in this program, so there is nothing to mirror
    /// and nothing to show.
    /// </summary>
    public class InstructorInfo_VM
    {
        public void SetupParameters()
        {
        }

        public void CheckForDisplayAtStart()
        {
        }
    }
}
