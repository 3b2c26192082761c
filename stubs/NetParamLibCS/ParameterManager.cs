// Stands in for NetParamLibCS.ParameterManager (outside library): the process's own parameter lists
// (a component's local list and its parameters), values kept in memory by parameter name.
using System.Collections.Generic;
using System.Linq;
using NetDataLib;
using NetRpcLib;

namespace NetParamLibCS
{
    public class ParameterManager
    {
        private static ParameterManager sInstance;
        private readonly object mLock = new object();
        private readonly List<string> mLists = new List<string>();
        private readonly Dictionary<string, List<string>> mListParameters = new Dictionary<string, List<string>>();
        private readonly Dictionary<string, string> mValues = new Dictionary<string, string>();

        public static ParameterManager sGet()
        {
            if (sInstance == null)
                sInstance = new ParameterManager();
            return sInstance;
        }

        /// <summary>Adds a parameter list (once); returns its index.</summary>
        public int AddComponentParameterList(string aParameterListName)
        {
            lock (mLock)
            {
                if (!mLists.Contains(aParameterListName))
                {
                    mLists.Add(aParameterListName);
                    mListParameters[aParameterListName] = new List<string>();
                }
                return mLists.IndexOf(aParameterListName);
            }
        }

        /// <summary>Adds a parameter to a list; returns its current value.</summary>
        public VariantData[] AddParameterListParameter(string aParameterListName, string aParameterName, ParameterType aParameterType, ByteArrayIndexDelegate aByteArrayIndexDelegate)
        {
            lock (mLock)
            {
                AddComponentParameterList(aParameterListName);
                if (!mListParameters[aParameterListName].Contains(aParameterName))
                    mListParameters[aParameterListName].Add(aParameterName);
                string value;
                mValues.TryGetValue(aParameterName, out value);
                return new[] { new VariantData { mValue = value ?? "" } };
            }
        }

        public string GetParameterValue(string aParameterName, ParameterType aParameterType)
        {
            lock (mLock)
            {
                string value;
                return mValues.TryGetValue(aParameterName, out value) ? value : null;
            }
        }

        public int SetParameterValue(string aParameterName, ParameterType aParameterType, string aParameterValue)
        {
            lock (mLock)
            {
                mValues[aParameterName] = aParameterValue;
                return 0;
            }
        }

        public string[] GetAvailableParameters()
        {
            lock (mLock)
                return mListParameters.Values.SelectMany(l => l).Distinct().ToArray();
        }
    }
}
