using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using ObsaVex;
using NetDataLib;
using System.Xml.Schema;

namespace ElteNo
{
    /// <summary>
    /// Serialized as a root "Comments" element; only _x_RecentComments is written, since DateSort
    /// and PopularSort are marked XmlIgnore.
    /// </summary>
    [XmlRoot("Comments", Namespace = "", IsNullable = false)]
    public class LoggedComments
    {
        #region Special definitions

        private const int KEY_OFFSET = 1;

        #endregion

        #region Private vars

        /// <summary>
        /// The max amount of most recent comments to store
        /// </summary>
        private int MAX_RECENT = 400;

        /// <summary>
        /// used to show the largest number of comments in the common sorts
        /// </summary>
        public static int MAX_SHOWN = 20;

        /// <summary>
        /// If this is true saves will occur automatically
        /// </summary>
        private bool autoSave = true;

        /// <summary>
        /// The sorted list of Comments organized by date
        /// </summary>
        SortedList<DateTime, Comment> dateSort =
            new SortedList<DateTime, Comment>(new DateTimeComparer(true));

        /// <summary>
        /// The sorted list of Comments organized by date
        /// </summary>
        [XmlIgnoreAttribute]
        public System.Collections.Generic.SortedList<DateTime, Comment> DateSort 
        {
            get { return dateSort; }
            set { dateSort = value; }
        }
        /// <summary>
        /// Holds the same Comment objects as dateSort, ordered by descending Popularity after each
        /// sortPopular call.
        /// </summary>
        private ArrayList popularSort = new ArrayList();
        [XmlIgnoreAttribute]
        public ArrayList PopularSort
        {
            get { return popularSort; }
            set { popularSort = value; }
        }

        #endregion

        #region DateTime sorter

        /// <summary>
        /// Sorts dates newest first when descending, so index 0 of dateSort is the most recent
        /// comment and the last index is the oldest.
        /// </summary>
        private class DateTimeComparer : IComparer<DateTime>
        {
            /// <summary>
            /// used to define which order to sort
            /// </summary>
            bool _sortDescending;

            /// <summary>
            /// Constructor for DateTimeComparer
            /// </summary>
            /// <param name="descending">defines the sort order</param>
            public DateTimeComparer(bool descending)
            {
                _sortDescending = descending;
            }

            /// <summary>
            /// IComparer member
            /// </summary>
            public int Compare(DateTime x, DateTime y)
            {
                if (_sortDescending)
                    return y.CompareTo(x);
                else
                    return x.CompareTo(y);
            }
        }


        #endregion

        #region Popularity Sorter

        /// <summary>
        /// Compares Comment.Popularity; the descending form puts the highest score at index 0.
        /// </summary>
        private class PopularityComparer : IComparer
        {
            /// <summary>
            /// used to define which order to sort
            /// </summary>
            bool _sortDescending;

            /// <summary>
            /// Constructor for PopularityComparer
            /// </summary>
            /// <param name="descending">defines the sort order</param>
            public PopularityComparer(bool descending)
            {
                _sortDescending = descending;
            }

            /// <summary>
            /// IComparer member
            /// </summary>
            public int Compare(object x, object y)
            {
                var tempX = (Comment)x;
                var tempY = (Comment)y;

                if (_sortDescending)
                    return tempY.Popularity.CompareTo(tempX.Popularity);
                else
                    return tempX.Popularity.CompareTo(tempY.Popularity);
            }
        }

        #endregion



        /// <summary>
        /// Creates an instance of comment logger
        /// </summary>
        public LoggedComments()
        {
        }

        /// <summary>
        /// Creates an instance of comment logger and sets the amount of comments to keep
        /// </summary>
        /// <param name="maxComments">amount of comments to store</param>
        public LoggedComments(int maxComments)
        {
            // No lower bound is enforced; a value of 0 or less makes every new comment evict the
            // oldest before adding.
            MAX_RECENT = maxComments;
        }

        /// <summary>
        /// Creates an instance of comment logger and sets the amount of comments to keep
        /// </summary>
        /// <param name="maxComments">amount of comments to store</param>
        /// <param name="autoSave">If this is true it autosaves after addComment</param>
        public LoggedComments(int maxComments, bool autoSave)
        {
            MAX_RECENT = maxComments;
            this.autoSave = autoSave;
        }

        /// <summary>
        /// Tests if it is worth opening up a file on disk and Write xml to it.
        /// </summary>
        /// <returns>Returns true if there is onyting in the sorted lists</returns>
        bool HasAnytingToSave()
        {
            return DateSort.Values.Count > 0;
        }

        //property that does the actual saving
        [XmlArray("LoggedComments")]
        [XmlArrayItem("Comment", typeof(Comment))]
        /// <summary>
        /// _x_RecentComments property
        /// </summary>
        public Comment[] _x_RecentComments
        {
            get
            {
                // Copies the values in dateSort order, so the XML lists comments newest first.
                Comment[] temp = new Comment[this.DateSort.Count];
                this.DateSort.Values.CopyTo(temp, 0);
                return temp;
            }
            set
            {
                // Clears any entries if there are any since the assignment operator overwrites.
                // Thus we have to make sure the existing values are empty.
                this.dateSort.Clear();
                this.popularSort.Clear();

                // A duplicate Date in the loaded data makes SortedList.Add throw ArgumentException
                // and stops the load part way through.
                for (int i = 0; i < value.Length; i++)
                {
                    dateSort.Add(value[i].Date, (Comment)value[i]);
                    this.popularSort.Add(value[i]);
                }

                // Recomputes popularity from Hit and Date, so any Popularity read from the file is
                // overwritten.
                sortPopular();
            }
        }

        /// <summary>
        /// Adds a recent comment to the sorted list of Comments
        /// </summary>
        public void AddRecentComment(string text, CorrectnessEnum type, string stringGrade = "")
        {
            AddRecentComment(new Comment(text, type, stringGrade));
        }

        /// <summary>
        /// Actually performs the opereation of adding a recent comment and goes through the Sortedlist looking for one with the same text.
        /// 
        /// if one is found it is moved to the top and its popularity is increased
        /// </summary>
        /// <param name="newRecent">new comment for adding</param>
        public void AddRecentComment(Comment newRecent)
        {
            // Matching is by Text only; Type and StringGrade of the incoming comment are not
            // compared, unlike Comment.Equals.
            bool addNewComment = true;
            int index = 0;

            //we need to check if a comment with the same text already exists
            for (int i = 0; i < this.DateSort.Count; i++)
            {
                if (this.DateSort.Values[i].Text.Equals(newRecent.Text))
                {
                    addNewComment = false;
                    index = i;
                    break;
                }
            }

            //if new comment then add it else just increment its popularity
            if (addNewComment)
            {
                //check if we have more comments than maximum
                if (this.DateSort.Count >= MAX_RECENT)
                {
                    Comment oldest = this.DateSort.Values[this.DateSort.Count - 1];
                    for (int i = 0; i < this.PopularSort.Count; i++)
                    {
                        if (((Comment)this.PopularSort[i]).Text.Equals(oldest.Text))
                        {
                            this.PopularSort.RemoveAt(i);
                            break;
                        }
                    }
                    this.DateSort.RemoveAt(this.DateSort.Count - 1);
                    sortPopular();
                }


                // A new comment starts with one hit and popularity 1, whatever values the caller
                // set.
                newRecent.Date = DateTime.Now;
                newRecent.Hit = 1;
                newRecent.Popularity = 1;

                bool isAdded = false;

                // SortedList rejects duplicate keys, so two adds within the same clock tick
                // collide; the date is re-read until it differs, reporting each collision.
                while (!isAdded)
                {
                    try
                    {
                        this.DateSort.Add(newRecent.Date, newRecent);
                        isAdded = true;
                    }
                    catch (System.ArgumentException addException)
                    {
                        ClientWarningManager.get().reportException(addException);
                        newRecent.Date = DateTime.Now;
                    }
                }
                this.PopularSort.Add(newRecent);
            }
            else //old one so sort it up
            {
                Comment tempComment = this.DateSort.Values[index];
                // The entry is removed and re-added because its key, the date, changes; this moves
                // it to the top of the date order.
                this.DateSort.RemoveAt(this.DateSort.IndexOfValue(this.DateSort.Values[index]));

                tempComment.Date = DateTime.Now;
                tempComment.Type = newRecent.Type;
                tempComment.Hit++;
                tempComment.Popularity = Convert.ToSingle(tempComment.Hit);

                while (this.DateSort.ContainsKey(tempComment.Date))
                    tempComment.Date = DateTime.Now;
                this.DateSort.Add(tempComment.Date, tempComment);

                for (int i = 0; i < this.PopularSort.Count; i++)
                {
                    // PopularSort may hold a different object with the same text (after loading),
                    // so the fields are copied across rather than assuming a shared reference.
                    if (((Comment)this.PopularSort[i]).Text.Equals(newRecent.Text))
                    {
                        ((Comment)this.PopularSort[i]).Date = tempComment.Date;
                        ((Comment)this.PopularSort[i]).Type = tempComment.Type;
                        ((Comment)this.PopularSort[i]).Hit = tempComment.Hit;
                        ((Comment)this.PopularSort[i]).Popularity = tempComment.Popularity;
                        break;
                    }
                }
            }

            sortPopular();

            //save it to disk to current profile
            if (autoSave)
                this.Save();
        }

        /// <summary>
        /// Static method for loading comments from the standard comments file and returning a LoggedComments object
        /// </summary>
        /// <returns></returns>
        public static LoggedComments Load()
        {
            // Any read or parse failure is swallowed and an empty list is returned, so a corrupt
            // file is replaced on the next save.
            try
            {
                string filename = FolderManager.Comments.PATH;
                if (File.Exists(filename))
                {
                    LoggedComments temp = ObjectXMLSerializer<LoggedComments>.Load(filename);

                    return temp;
                }
            }
            catch (Exception)
            {
            }

            return new LoggedComments();
        }

        /// <summary>
        /// Store the comments to disk in the standard file
        /// </summary>
        public void Save()
        {
            try
            {
                //before we try to save if there is anything
                if (!HasAnytingToSave())
                {
                    return;
                }

                //before we save we need to make sure the folders are setup
                if (!Directory.Exists(FolderManager.Comments.BASEPATH + @"/Client"))
                {
                    Directory.CreateDirectory(FolderManager.Comments.BASEPATH + @"/Client");
                }

                ObjectXMLSerializer<LoggedComments>.Save(this, FolderManager.Comments.PATH);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }
        }

        /// <summary>
        /// Sorts the Popular ArrayList there is one extra var for temp sorting
        /// </summary>
        private void sortPopular()
        {
            int timeScale = 0;
            long today = DateTime.Now.Ticks;

            for (int i = 0; i < this.PopularSort.Count; i++)
            {
                // 864000000 ticks are one day, so timeScale is whole days since last use divided
                // by 1000, truncated. Example: 2500 days gives 2; anything under 1000 days gives
                // 0, which becomes 1.
                timeScale = Convert.ToInt32((today - ((Comment)this.PopularSort[i]).Date.Ticks) / 864000000L / 1000);
                // Guards the division below from dividing by zero; in practice most entries divide
                // Hit by 1, so ranking follows Hit alone.
                if (timeScale == 0)
                    timeScale = 1;

                ((Comment)this.PopularSort[i]).Popularity = (float)((Comment)this.PopularSort[i]).Hit / Convert.ToSingle(timeScale);
            }

            this.PopularSort.Sort(new PopularityComparer(true));

        }
    }

    [Serializable()]
    public class Comment : IEquatable<Comment>
    {
        /// <summary>
        /// The content of the comment
        /// </summary>
        string text;

        string stringGrade;


        /// <summary>
        /// The type of comment it is
        /// </summary>
        CorrectnessEnum type;

        /// <summary>
        /// Time when it is added or updated
        /// </summary>
        DateTime date;

        /// <summary>
        /// amount of times it has been selected
        /// </summary>
        uint hit;

        /// <summary>
        /// The value the combo sorts by
        /// </summary>
        float popularity;

        /// <summary>
        /// The content of the comment
        /// </summary>
        [XmlAttribute]
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        /// <summary>
        /// The grade text of the comment
        /// </summary>
        [XmlAttribute]
        public string StringGrade
        {
            get
            {
                return stringGrade;
            }
            set
            {
                stringGrade = value;
            }
        }

        /// <summary>
        /// The type of comment it is
        /// </summary>
        [XmlAttribute]
        public CorrectnessEnum Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Time when it is added or updated
        /// </summary>
        [XmlAttribute]
        public DateTime Date
        {
            get
            {
                return date;
            }
            set
            {
                date = value;
            }
        }

        /// <summary>
        /// amount of times it has been selected
        /// </summary>
        [XmlAttribute]
        public uint Hit
        {
            get
            {
                return hit;
            }
            set
            {
                hit = value;
            }
        }

        /// <summary>
        /// The value the combo sorts by
        /// </summary>
        [XmlAttribute]
        public float Popularity
        {
            get
            {
                return popularity;
            }
            set
            {
                popularity = value;
            }
        }

        /// <summary>
        /// Constructor for Comment
        /// </summary>
        public Comment()
        {
            this.Text = "";
            this.Type = CorrectnessEnum.UNKNOWN;
            this.Date = DateTime.Now;
            this.Hit = 0;
            this.Popularity = 0;
        }

        public Comment(string text, CorrectnessEnum type, string stringGrade = "")
        {
            this.Text = text;
            this.Type = type;
            this.Date = DateTime.Now;
            this.Hit = 0;
            this.Popularity = 0;
            this.StringGrade = stringGrade;
        }


        #region IEquatable<Comment> Members

        public bool Equals(Comment other)
        {
            // Throws NullReferenceException when other is null.
            if (this.Text == other.Text && this.Type == other.Type && this.StringGrade == other.StringGrade)
                return true;
            else
                return false;
        }

        #endregion

        public override string ToString()
        {
            return this.Text;
        }
    }
}
