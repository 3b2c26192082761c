// Stands in for UnifiedTools_CS (outside library): a learner of an EcoHub simulation course.
namespace UnifiedTools_CS
{
    public class SimulationCourseUser
    {
        public string id;
        public string name;
    }
}
