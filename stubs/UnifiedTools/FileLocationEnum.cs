// Stands in for UnifiedTools.FileLocationEnum (outside library): the kinds of user folders.
namespace UnifiedTools
{
    public enum FileLocationEnum
    {
        CommonDocuments,
        CommonMonitorFiles,
        CommonVocalSounds,
        CustomLabDirectory,
        CustomMediaDirectory,
        CustomXRayDirectory,
        DockerLayoutsDirectory,
        DownloadedScenarios,
        HandlersDirectory,
        PatientsDirectory,
        ProfileDirectory,
        ScenarioThemes,
        TrendsDirectory,
        UserCtgDirectory,
        WorkingDirectory,
    }
}
