/*
 * Serializable description of a patient case the server can start: its display texts, learning
 * objectives and file names. Each string field starts as an empty string rather than null.
 */
using System;

namespace NetRpcLib
{
    /// <summary>
    /// A patient case the server can start.
    /// </summary>
    [Serializable]
    public class PatientDescription
    {
        public string id = "";
        public string name = "";
        public string group = "";
        public string shortDescription = "";
        public string introduction = "";
        public string generalLearningObjectives = "";
        public string specificLearningObjectives = "";
        public string mergeProfileFileNames = "";
        public string binaryFileName = "";
        public string licenseDescription = "";
        public string useractionFileName = "";
    }
}
