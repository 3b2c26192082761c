// Stands in for UnifiedTools_CS (outside library): a scenario of an EcoHub simulation course, as
// the course data names it: where to download it, its checksum and where it was saved.
namespace UnifiedTools_CS
{
    public class SimulationCourseScenario
    {
        public string title;
        public string url;
        public string md5;
        public string localFilePath;
        /// <summary>"true" when the instructor takes part as a learner.</summary>
        public string includeinstructor;
    }
}
