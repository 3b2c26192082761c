// Stands in for UnifiedTools_CS (outside library): the scenarios of an EcoHub simulation course,
// as the course data lists them.
using System.Collections.Generic;

namespace UnifiedTools_CS
{
    public class SimulationCourseScenarios
    {
        public List<SimulationCourseScenario> scenarios = new List<SimulationCourseScenario>();
    }
}
