// Stands in for the SimManager web API's data types (HSTM.OS.API, outside library): the details of
// a class session; the program saves it as XML.
using System;
using System.Collections.Generic;

namespace HSTM.OS.API
{
    public class ClassSessionDTO
    {
        public string Author { get; set; }
        public string AuthorBio { get; set; }
        public string ClassName { get; set; }
        public string ClassNotes { get; set; }
        public string CourseDescription { get; set; }
        public Guid CourseId { get; set; }
        public string CourseName { get; set; }
        public string CourseType { get; set; }
        public int CourseVersion { get; set; }
        public string DevelopmentStatus { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string FormatDescription { get; set; }
        public string Keywords { get; set; }
        public string LearningObjectives { get; set; }
        public Guid OrganizationNodeId { get; set; }
        public string Outline { get; set; }
        public List<string> Resources { get; set; }
        public Guid SessionId { get; set; }
    }
}
