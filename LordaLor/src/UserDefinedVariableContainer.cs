/*
 * Keeps a list of user defined variable objects in step with the server. GetUserDefinedVariables
 * fetches every variable record from NetClientManager, builds one typed object per record and
 * reuses earlier objects of the same name and type so event handlers stay attached.
 * udv_ValueChanged applies single-variable updates carried by the watched app value to the
 * matching object. Records are semicolon-separated fields in which a backslash escapes a
 * semicolon, split by SemiColonSplit. The variable objects call back into this container to send
 * value and subscription changes to the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using NetClientLib;

namespace LordaLor
{
    internal class UserDefinedVariableContainer
    {
        /// <summary>
        /// Member names must match the server's type text exactly, because records are parsed with
        /// Enum.Parse by name.
        /// </summary>
        enum VariableTypeEnum
        {
            VariableTypeEnum_INT,
            VariableTypeEnum_DOUBLE,
            VariableTypeEnum_BOOL,
            VariableTypeEnum_ENUM,
            VariableTypeEnum_STRING,
            VariableTypeEnum_TIMER_UP,
            VariableTypeEnum_TIMER_DOWN,
            VariableTypeEnum_DYNAMIC
        }

        /// <summary>
        /// App value whose every change carries one update record for a single variable.
        /// </summary>
        IParameterAppValue<string> udv;
        /// <summary>
        /// Replaced by each GetUserDefinedVariables call; empty until the first call.
        /// </summary>
        List<IUserDefinedVariable> udvs = new List<IUserDefinedVariable>();

        public UserDefinedVariableContainer(IParameterAppValue<string> udv)
        { 
            this.udv = udv;
            this.udv.ValueChanged += udv_ValueChanged;

        }

        void udv_ValueChanged(object sender, PropertyChangedEventArgs e)
        {
            // An update record has four fields: name, running flag, temporarily-disabled flag and
            // value. Example: "Pulse;1;0;72" gives name Pulse, running true, disabled false and
            // value "72".
            string[] splitString = SemiColonSplit(udv.Value);
            if (splitString.Length != 4)
            {
                throw new ApplicationException(string.Format("Unable to read user defined value '{0}'", splitString)); // consider if we can relax this check
            }
            string name = splitString[0]; // udvname
            // Only the exact text "1" counts as true; "0", "true" or an empty field are false.
            bool isRunning = splitString[1] == "1" ? true : false; 
            bool isTemporarilyDisabled = splitString[2] == "1" ? true : false; 
            string stringValue = splitString[3];

            // Updates for unknown names (all of them before GetUserDefinedVariables has run) are
            // ignored.
            foreach (UserDefinedVariable variable in udvs)
            {
                if (variable.Name == name)
                {
                    // The running flag is applied before the value, so IsRunningChanged fires
                    // ahead of the value events.
                    UserDefinedVariableTimer timer = variable as UserDefinedVariableTimer;
                    if (timer != null)
                    {
                        // look at ordering to avoid multiple changed events
                        timer.SetIsRunning(isRunning, true);
                    }
                    // The disabled flag is what fills IsSubscribed, the same mapping
                    // CreateUserDefinedVariables uses.
                    variable.SetIsSubscribed(isTemporarilyDisabled, true);
                    variable.SetStringValue(stringValue, true);
                    // The first variable with the matching name takes the update.
                    return;
                }
            }
        }

        /// <summary>
        /// Splits on unescaped semicolons and turns each \; into ;. Example: "a\;b;c" splits into
        /// "a\", "b", "c"; "a\" ends with a backslash, so it is joined to "b" as "a\;b" and
        /// unescaped to "a;b", giving ["a;b", "c"]. Empty fields are kept, so "a;;b" gives three
        /// entries, and an empty string gives one empty entry.
        /// </summary>
        static string[] SemiColonSplit(string str)
        {
            // semicolons should be eseped with \
            // http://msdn.microsoft.com/en-us/library/system.text.regularexpressions.regex.split.aspx
            string[] candidatesWithEscapedSemicolons =
                str.Split(new[] { ';' });
            List<string> semiColonSplits = new List<string>();
            String current = "";
            foreach (string candidate in candidatesWithEscapedSemicolons)
            {
                // The semicolon removed by Split is restored only between joined pieces, never at
                // the start of a field.
                if (current != "")
                {
                    current += ";";
                }
                if (candidate.EndsWith(@"\"))
                {
                    current += candidate;
                }
                else
                {
                    current += candidate;
                    // Unescaping happens only after a field is complete, so an escaped semicolon
                    // never starts a new field.
                    semiColonSplits.Add(current.Replace("\\;", ";"));
                    current = "";
                }
            }
            // possible extra slash on end, which is not followed by another string, since it would then have
            // hit the above else.
            if (current != "")
            {
                // A trailing piece ending in a backslash, such as "x\", is added as is because no
                // \; is left to replace.
                semiColonSplits.Add(current.Replace("\\;", ";"));
            }
            return semiColonSplits.ToArray();
        }


        /// <summary>
        /// Variables the server no longer reports drop out of the list; callers get a read-only
        /// view of the new list.
        /// </summary>
        public IEnumerable<IUserDefinedVariable> GetUserDefinedVariables()
        {
            udvs = CreateUserDefinedVariables(udvs);
            return udvs.AsReadOnly();
        }

        public IUserDefinedVariableString AddUserDefinedVariable(string name, string initialValue)
        {
            // Writing a value for a new name on the server is what creates the variable; the
            // refetch that follows picks it up.
            NetClientManager.sGet().SetUserDefinedVariableValue(name, initialValue);
            IEnumerable<IUserDefinedVariable> list = GetUserDefinedVariables(); // will able to rehabilitate new variable
            foreach (IUserDefinedVariable udv in list)
            {
                if (udv.Name.Equals(name))
                {
                    //SIM-2947: the application now subscribes to new udvs by default
                    SetIsSubscribedOnServer(udv as UserDefinedVariable, true);

                    // Null when the server did not report the name or when the variable is not
                    // string-typed.
                    return (udv as IUserDefinedVariableString);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a fresh list from the server's records, reusing matching instances from
        /// existingVariables.
        /// </summary>
        private List<IUserDefinedVariable> CreateUserDefinedVariables(List<IUserDefinedVariable> existingVariables)
        {
            List<IUserDefinedVariable> output = new List<IUserDefinedVariable>();
            string[] udvStrings = NetClientManager.sGet().GetUserDefinedVariables();
            if (udvStrings == null)
            {
                // An empty array is accepted and yields an empty list.
                throw new ApplicationException("GetUserDefinedVariables() returned null from server");
            }
            foreach (string udvString in udvStrings)
            {
                // required order knowledge, mimics order in server. also uses the wrong order of preceding zero indexed
                // properties
                string[] splitString = SemiColonSplit(udvString);
                // A full record has five fields: name, running flag, default value, type name and
                // disabled flag. Example: "T1;1;0;VariableTypeEnum_TIMER_UP;0" is a running
                // up-counting timer with value "0", not disabled.
                if (splitString.Length != 5)
                {
                    throw new ApplicationException(string.Format("Unable to parse contents of user defined variable with string '{0}'", udvString)); // consider if we can relax this check
                }
                string udvName = splitString[0];
                // Blank names, such as one left by a trailing separator, are skipped instead of
                // failing the whole refresh.
                if (String.IsNullOrWhiteSpace(udvName))
                {
                    //SIM-2391: the multiple int we are testing with had an extra ':' in the END of the udv string. Probably a result of QPF511 addition
                    continue;
                }
                bool isRunning = (splitString[1] == "1") ? true: false; // currently only used for timers
                string stringDefaultValue = splitString[2];
                // A type name the enum lacks makes Enum.Parse throw, aborting the refresh.
                VariableTypeEnum udvType = (VariableTypeEnum)Enum.Parse(typeof(VariableTypeEnum), splitString[3]);
                bool isTemporarilyDisabled = (splitString[4] == "1") ? true : false;
                IUserDefinedVariable udv = null;
                if (udvType == VariableTypeEnum.VariableTypeEnum_BOOL)
                {
                    udv = new UserDefinedVariableBool(this, udvName, stringDefaultValue, isTemporarilyDisabled);
                }
                else if (udvType == VariableTypeEnum.VariableTypeEnum_DOUBLE)
                {
                    udv = new UserDefinedVariableDouble(this, udvName, stringDefaultValue, isTemporarilyDisabled);
                }
                else if (udvType == VariableTypeEnum.VariableTypeEnum_INT)
                {
                    udv = new UserDefinedVariableInteger(this, udvName, stringDefaultValue, isTemporarilyDisabled);
                }
                else if (udvType == VariableTypeEnum.VariableTypeEnum_STRING)
                {
                    udv = new UserDefinedVariableString(this, udvName, stringDefaultValue, isTemporarilyDisabled);
                }
                else if (udvType == VariableTypeEnum.VariableTypeEnum_ENUM)
                {
                    udv = new UserDefinedVariableEnum(this, udvName, stringDefaultValue, isTemporarilyDisabled);
                }
                else if (udvType == VariableTypeEnum.VariableTypeEnum_TIMER_UP)
                {
                    udv = new UserDefinedVariableTimer(this, udvName, CountDirectionEnum.Up, isRunning, stringDefaultValue, isTemporarilyDisabled); 
                }
                else if (udvType == VariableTypeEnum.VariableTypeEnum_TIMER_DOWN)
                {
                    udv = new UserDefinedVariableTimer(this, udvName, CountDirectionEnum.Down, isRunning, stringDefaultValue, isTemporarilyDisabled);
                }
                else
                {
                    // VariableTypeEnum_DYNAMIC is not implemented (it means the script wants to acces a user defiend variable supplied in the script arguments, ie as a string)
                    throw new ApplicationException(string.Format("Invalid user defined variable type '{0}'",udvString));
                }
                if (udv != null)
                {
                    if (existingVariables != null)
                    {
                        // Only a same-named variable of the same type is reused; a type change
                        // produces a new instance and drops the old one.
                        foreach (IUserDefinedVariable existing in existingVariables)
                        {
                            if (existing.Name.Equals(udv.Name))
                            {
                                if (existing.Type.Equals(udv.Type))
                                {
                                    // restore event emmitters that would be reset by new instances
                                    UserDefinedVariable variableBase = existing as UserDefinedVariable;
                                    if (variableBase != null)
                                    {
                                        // The values just read from the server go into the cache.
                                        variableBase.SetIsSubscribed(udv.IsSubscribed, true);
                                        variableBase.SetStringValue(udv.StringValue, true);
                                    }
                                    // The old instance replaces the new one in the output, keeping
                                    // references held by callers valid.
                                    udv = existing;
                                    break;
                                }
                            }
                        }
                    }
                    output.Add(udv);
                }
            }
            return output;
        }

        // ------------- event callbacks for our IUserDefinedX instances:
        internal void SetStringValueOnServer(UserDefinedVariable var, string value)
        {
            NetClientManager.sGet().SetUserDefinedVariableValue(var.Name, value);
        }
        internal void SetIsSubscribedOnServer(UserDefinedVariable var, bool isSubscribed)
        {
            NetClientManager.sGet().SetUserDefinedVariableSubscription(var.Name, isSubscribed);
        }
        internal void SetIsRunningOnServer(UserDefinedVariable var, bool isRunning)
        {
        }
    }
}
