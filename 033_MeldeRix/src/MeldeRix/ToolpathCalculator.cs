using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.IO;
using System.Reflection;

namespace MeldeRix
{
    /// <summary>
    /// This class represents the toolpath calculator. This class can be used to calculate the CAM toolpath,
    /// thus generate NC code from stock, tool and part data.
    /// </summary>
    /// <seealso cref="BlockDef"/>
    /// <seealso cref="CylinderDef"/>
    /// <seealso cref="ToolDef"/>
    /// <seealso cref="ToolPath"/>
    [Serializable]
    public sealed unsafe partial class ToolPathCalculator : ISerializable, IDisposable
    {
        /// <summary>
        /// Signature the native kernel calls back with progress. The bool return goes back as one
        /// byte, and true asks the kernel to cancel.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal delegate bool NotifierHandler(mwUpdateHandler.ProgressDescription* rProgress, mwUpdateHandler.OverallProgressDescription* rOverAllProgress);

        /// <summary>
        /// Delegate used for the ProgressChanged event.
        /// </summary>
        /// <remarks>
        /// The frequency by which the event is raised is not guranteed.
        /// </remarks>
        /// <param name="sender">object that raised the event</param>
        /// <param name="progress">event data for the ProgressChanged event</param>
        public delegate void ProgressEventHandler(Object sender, ProgressEventArgs progress);

        /// <summary>
        /// Holds all ProgressChanged subscribers. It is read once per callback in MyNotifier, so a
        /// concurrent add or remove does not affect a callback already running.
        /// </summary>
        private ProgressEventHandler progressChangedHandler;
        private mwGeoLib* pGeoLib;
        private bool disposed;
        /// <summary>
        /// Native entry point for notificationHandler. The delegate has to stay reachable while
        /// this pointer is in use, otherwise a collected delegate would leave the kernel calling
        /// into freed code.
        /// </summary>
        private IntPtr delegatePointer;
        private UpdateHandler* pUpdateHandler;
        private measures.mwUnitsFactory.Units units;
        /// <summary>
        /// Strong reference to the MyNotifier delegate, which keeps it alive as long as this object
        /// lives.
        /// </summary>
        private NotifierHandler notificationHandler;

        /// <summary>
        /// New ToolPath object created when using the binary serialization  
        /// </summary>
        private ToolPath deserializedToolPath;

        /// <summary>
        /// Raised as a response to the call of the <see cref="CalculateToolPath()" /> function.
        /// This event can be used to monitor the toolpath calculation process, e.g. to update your own progress bar.
        /// </summary>
        /// <remarks>
        /// The frequency by which the event is raised is not guranteed. We cannot say how often the event is
        /// fired in the course of the toolpath calculation.
        /// </remarks>
        /// <example>
        /// <code>
        /// static void OnProgress(object sender, MeldeRix.ProgressEventArgs tp) {
        ///    if ( tp.Percent % 10 == 0)
        ///       Console.WriteLine("Progress: " + tp.Percent + "%");
        /// }
        ///.....
        /// MeldeRix.ToolPathCalculator calcToolPath = new MeldeRix.ToolPathCalculator();
        /// .....
        /// calcToolPath.ProgressChanged +=
        ///    new MeldeRix.ToolPathCalculator.ProgressEventHandler(OnProgress);
        ///
        /// MeldeRix.ToolPath toolPath = calcToolPath.CalculateToolPath();
        /// </code>
        /// </example>
        public event ToolPathCalculator.ProgressEventHandler ProgressChanged
        {
            // Synchronized locks on this instance, so concurrent subscribes do not lose one
            // another's Combine result.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine returns a new delegate, so the field has to be reassigned.
                // Combining with null gives value itself.
                this.progressChangedHandler = (ToolPathCalculator.ProgressEventHandler)Delegate.Combine(this.progressChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was never added leaves the list unchanged. Removing the
                // last one sets the field to null, and MyNotifier checks for that.
                this.progressChangedHandler = (ToolPathCalculator.ProgressEventHandler)Delegate.Remove(this.progressChangedHandler, value);
            }
        }

        /// <summary>
        /// Returns the units of this ToolPathCalculator object.
        /// </summary>
        public Unit Units
        {
            get
            {
                return Converters.ConvertUnit(this.units);
            }
        }

        /// <summary>
        /// Returns true if the ToolPathCalculator object contains a toolpath otherwise false.
        /// </summary>
        public bool HasToolPath
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // HasToolPath is the negation of the state test. It asks the kernel about
                // whichever toolpath GetMWToolPathPtr picks, so after deserialization it can
                // reflect deserializedToolPath.
                return !Module1.thl(Module1.vgd(this.GetMWToolPathPtr()));
            }
        }

        /// <summary>
        /// Machining parameters of this toolpath calculator.
        /// </summary>
        public MeldeRix.ToolpathParameters.MachiningParams MachiningParameters
        {
            get
            {
                // Builds a new wrapper over the kernel's parameters on every read, so settings go
                // to the calculator's own native data.
                return new MeldeRix.ToolpathParameters.MachiningParams(Module1.rap(this.pGeoLib));
            }
        }

        /// <summary>
        /// Explicit-dispose path. The KeepAlive calls keep the notifier delegate and its pointer
        /// reachable up to this point, so the native callback stays valid until usr() releases the
        /// native side.
        /// </summary>
        private void ReleaseOnDispose()
        {
            GC.KeepAlive(this.notificationHandler);
            GC.KeepAlive(this.delegatePointer);
            // Native release shared with the finalizer path.
            this.usr();
        }

        /// <summary>
        /// Called by the destructor and the Dispose() function.
        /// Do not call this function yourself.
        /// </summary>
        /// <param name="disposing">True if called by Dispose(), false if called by the destuctor.</param>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose(bool disposing)
        {
            // In both branches the native release runs. Only the explicit path also pins the
            // managed delegate until the release has run.
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.usr();
            }
        }

        /// <summary>
        /// This function destroys the ToolPathCalculator object. The Dispose function can be called explicitly by the user, otherwise the garbage collector
        /// disposes this object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Native state is already freed, so the finalizer must not run usr() a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This function calculates the CAM toolpath.
        /// </summary>
        /// <returns>Returns the calculated toolpath.</returns>
        public ToolPath CalculateToolPath()
        {
            ToolPathCollisionReport toolPathCollisionReport;
            // The collision report from the full overload is discarded here.
            return this.CalculateToolPath(out toolPathCollisionReport);
        }

        /// <summary>
        /// This function compares a given set of properties against their default values
        /// </summary>
        /// <param name="type">The type of the instance populated with given values</param>
        /// <param name="params">An Instance of the type param filled with values</param>
        /// <param name="defaultParams">An Instance of the type filled with default Values</param>
        /// <returns>A string containing all properties being different from their standard value</returns>
        public static string CompareProperties(Type type, object @params, object defaultParams)
        {
            // An empty path means the generated assignments start directly at "calcParams.".
            return ToolPathCalculator.CompareProperties(type, @params, defaultParams, "");
        }

        public static string CompareProperties(Type type, object @params, object defaultParams, string path)
        {
            object value = null;
            object defaultValue = null;
            string result = "";
            if (type.IsArray)
            {
                // Assumes defaultArray has at least as many elements as array. A shorter default
                // would make GetValue throw. An empty array yields "".
                Array array = (Array)@params;
                Array defaultArray = (Array)defaultParams;
                int index = 0;
                if (0 < array.Length)
                {
                    do
                    {
                        string itemPath = string.Concat(path, "[", index, "]");
                        // The element type comes from the runtime array rather than from type, so
                        // each element is compared through its own properties.
                        result = string.Concat(result, ToolPathCalculator.CompareProperties(array.GetType().GetElementType(), array.GetValue(index), defaultArray.GetValue(index), itemPath));
                        index = index + 1;
                    }
                    while (index < array.Length);
                }
            }
            else if (type.Name == "CollCtrlOpParamsVectorWrapper")
            {
                ToolpathParameters.CollCtrlOpParamsVectorWrapper wrapper = (ToolpathParameters.CollCtrlOpParamsVectorWrapper)@params;
                ToolpathParameters.CollCtrlOpParamsVectorWrapper defaultWrapper = (ToolpathParameters.CollCtrlOpParamsVectorWrapper)defaultParams;
                int index = 0;
                if (0 < wrapper.Count)
                {
                    do
                    {
                        string itemPath = string.Concat(path, "[", index, "]");
                        // Like the array case, this assumes the default wrapper has at least
                        // wrapper.Count entries.
                        result = string.Concat(result, ToolPathCalculator.CompareProperties(typeof(ToolpathParameters.CollCtrlOpParams), wrapper[index], defaultWrapper[index], itemPath));
                        index = index + 1;
                    }
                    while (index < wrapper.Count);
                }
            }
            else if (type.GetInterface("IList") != null)
            {
                IList list = (IList)@params;
                IList defaultList = (IList)defaultParams;
                for (int index = 0; index < list.Count; index++)
                {
                    // Items that also exist in the default list are compared index by index. Extra
                    // items are emitted as Add calls.
                    if (defaultList.Count > index)
                    {
                        string itemPath = string.Concat(path, "[", index, "]");
                        object defaultItem = defaultList[index];
                        object item = list[index];
                        Type itemType = type.GetGenericArguments()[0];
                        // An empty propName means that item assignments go straight to path, for
                        // example "calcParams.List[0] = ...".
                        string difference = ToolPathCalculator.CompareValues("", itemType, item, defaultItem, itemPath, false);
                        result = string.Concat(result, difference);
                    }
                    else
                    {
                        string addPath = string.Concat(path, ".Add(");
                        // forceDifferent is passed because there is no default to compare against.
                        // The closing ")" is appended after CompareValues' text, so for value
                        // types the output reads ".Add( = x;\r\n)", not a valid call. That holds
                        // only where the item writer emits the "\t\t\tcalcParams" prefix.
                        result = string.Concat(result, ToolPathCalculator.CompareValues("", type.GetGenericArguments()[0], list[index], null, addPath, true), ")");
                    }
                }
            }
            else
            {
                PropertyInfo[] properties = type.GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    PropertyInfo propertyInfo = properties[i];
                    // Skips static and indexed properties. Only instance properties without
                    // parameters describe the parameter object's state.
                    if ((!propertyInfo.CanRead || !propertyInfo.GetGetMethod().IsStatic) && (!propertyInfo.CanWrite || !propertyInfo.GetSetMethod().IsStatic) && propertyInfo.GetIndexParameters().Length == 0)
                    {
                        if (propertyInfo.GetGetMethod() != null)
                        {
                            try
                            {
                                // A getter that throws is treated as null. CompareValues then
                                // emits nothing for value types when either side is null.
                                value = propertyInfo.GetValue(@params, null);
                            }
                            catch (Exception)
                            {
                                value = null;
                            }
                            try
                            {
                                defaultValue = propertyInfo.GetValue(defaultParams, null);
                            }
                            catch (Exception)
                            {
                                defaultValue = null;
                            }
                            Type propertyType = propertyInfo.PropertyType;
                            // Passes the current path down. CompareValues adds "." plus the
                            // property name itself.
                            string difference = ToolPathCalculator.CompareValues(propertyInfo.Name, propertyType, value, defaultValue, path, false);
                            result = string.Concat(result, difference);
                        }
                    }
                }
            }
            return result;
        }

        public static string CompareValues(string propName, Type type, object value, object @default, string path)
        {
            return ToolPathCalculator.CompareValues(propName, type, value, @default, path, false);
        }

        /// <summary>
        /// Writes "\t\t\tcalcParams&lt;path&gt;.&lt;propName&gt; = &lt;literal&gt;;\r\n" for each
        /// difference. Reference types other than the four vector and point types recurse into
        /// their properties. forceDifferent emits the value even when there is nothing to compare
        /// with.
        /// </summary>
        public static string CompareValues(string propName, Type type, object value, object @default, string path, bool forceDifferent)
        {
            string result;
            string typeName = null;
            result = "";
            if (!type.IsValueType)
            {
                // With forceDifferent, any reference type takes this branch, so an Add item that
                // is not a vector or point still needs X, Y and Z properties, or GetProperty
                // returns null and the call throws. typeName then also stays null.
                if (forceDifferent || type == typeof(Vectord) || type == typeof(Vectorf) || type == typeof(Point3d<double>) || type == typeof(Point3d<float>))
                {
                    // value must not be null here, since Equals is called on it.
                    if (!value.Equals(@default))
                    {
                        object xValue = type.GetProperty("X").GetValue(value, null);
                        object yValue = type.GetProperty("Y").GetValue(value, null);
                        object zValue = type.GetProperty("Z").GetValue(value, null);
                        if (type != typeof(Vectord))
                        {
                            if (type != typeof(Vectorf))
                            {
                                if (type != typeof(Point3d<double>))
                                {
                                    if (type == typeof(Point3d<float>))
                                    {
                                        typeName = "Point3d<float>";
                                    }
                                }
                                else
                                {
                                    typeName = "Point3d<double>";
                                }
                            }
                            else
                            {
                                typeName = "Vectorf";
                            }
                        }
                        else
                        {
                            typeName = "Vectord";
                        }
                        string propertyPart = (propName == "" ? "" : string.Concat(".", propName));
                        result = string.Concat(result, "\t\t\tcalcParams", path, propertyPart, " = ");
                        // Decimal commas from the current culture become dots so the text reads as
                        // a C# literal. For example, "1,5" is written as 1.5.
                        object[] coordinates = new object[] { typeName, xValue.ToString().Replace(",", "."), yValue.ToString().Replace(",", "."), zValue.ToString().Replace(",", ".") };
                        result = string.Concat(result, string.Format("new {0}({1}, {2}, {3})", coordinates), ";\r\n");
                    }
                }
                else
                {
                    string propertyPart = (string.IsNullOrEmpty(propName) ? "" : string.Concat(".", propName));
                    // Nested parameter objects extend the path, for example ".Tool" then
                    // ".Diameter".
                    result = string.Concat(result, ToolPathCalculator.CompareProperties(type, value, @default, string.Concat(path, propertyPart)));
                }
            }
            else if (forceDifferent)
            {
                string propertyPart = (string.IsNullOrEmpty(propName) ? "" : string.Concat(".", propName));
                result = string.Concat(result, "\t\t\tcalcParams", path, propertyPart, " = ");
                if (type != typeof(double))
                {
                    if (type != typeof(bool))
                    {
                        if (!type.IsEnum)
                        {
                            // Other value types, such as int or float, use ToString() under the
                            // current culture. Only double gets the comma replacement.
                            result = string.Concat(result, value.ToString());
                        }
                        else
                        {
                            // Enums are written fully qualified, for example "MeldeRix.X.Y".
                            // Combined flag values give "A, B" after the type name.
                            result = string.Concat(result, string.Concat(type.FullName, ".", value.ToString()));
                        }
                    }
                    else
                    {
                        // bool.ToString() gives "True", and the lowercase form matches the C#
                        // keyword.
                        result = string.Concat(result, value.ToString().ToLower());
                    }
                }
                else
                {
                    result = string.Concat(result, value.ToString().Replace(",", "."));
                }
                result = string.Concat(result, ";\r\n");
            }
            else if (value != @default && value != null && @default != null && !value.Equals(@default))
            {
                if (type != typeof(bool) || (bool)value != (bool)@default)
                {
                    // Doubles within 1E-06 of the default count as unchanged. For example,
                    // 0.1000004 against 0.1 is skipped.
                    if (type != typeof(double) || Math.Abs((double)value - (double)@default) > 1E-06)
                    {
                        string propertyPart = (string.IsNullOrEmpty(propName) ? "" : string.Concat(".", propName));
                        result = string.Concat(result, "\t\t\tcalcParams", path, propertyPart, " = ");
                        if (type != typeof(double))
                        {
                            if (type != typeof(bool))
                            {
                                if (!type.IsEnum)
                                {
                                    result = string.Concat(result, value.ToString());
                                }
                                else
                                {
                                    result = string.Concat(result, string.Concat(type.FullName, ".", value.ToString()));
                                }
                            }
                            else
                            {
                                result = string.Concat(result, value.ToString().ToLower());
                            }
                        }
                        else
                        {
                            result = string.Concat(result, value.ToString().Replace(",", "."));
                        }
                        result = string.Concat(result, ";\r\n");
                    }
                }
            }
            return result;
        }

        internal mwGeoLib* GetMWGeoLib()
        {
            return this.pGeoLib;
        }

        /// <summary>
        /// When the kernel's own toolpath state test is true and a toolpath came from
        /// deserialization, that object's native path is used. Otherwise the kernel's toolpath is
        /// used.
        /// </summary>
        internal Native.NativeToolPath* GetMWToolPathPtr()
        {
            ToolPath toolPath;
            if (Module1.thl(Module1.tox(this.pGeoLib)))
            {
                toolPath = this.deserializedToolPath;
                if (toolPath != null)
                {
                    return toolPath.GetMWToolPathPtr();
                }
            }
            return Module1.tsh(this.pGeoLib);
        }

        private string GetTemporaryFileName()
        {            
            // Path.GetTempFileName creates an empty zero-byte file and returns its name. The
            // caller owns deleting it.
            return Path.GetTempFileName();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool MyNotifier(mwUpdateHandler.ProgressDescription* rProgress, mwUpdateHandler.OverallProgressDescription* rOverAllProgress)
        {
            // Reads the native progress struct by fixed byte offsets: 0 is the object type, 4 and
            // 8 are the next two arguments, 12 is the operation type, and 16 is the last argument.
            // The overall progress value comes from offset 0 of rOverAllProgress. These offsets
            // must match the native struct layout.
            ProgressEventArgs progressEventArg = new ProgressEventArgs((ToolPathObjectType)(*(int*)rProgress), (ToolPathOperationType)(*(int*)((long)rProgress + 12)), (uint)(*(int*)rOverAllProgress), (uint)(*(int*)((long)rProgress + 4)), (uint)(*(int*)((long)rProgress + 8)), (uint)(*(int*)((long)rProgress + 16)));
            // The local copy avoids a race with an unsubscribe between the null check and the
            // call.
            ToolPathCalculator.ProgressEventHandler progressEventHandler = this.progressChangedHandler;
            if (progressEventHandler != null)
            {
                progressEventHandler(this, progressEventArg);
            }
            // Handlers cancel by setting Cancelled on the args. The kernel receives that as the
            // return value.
            return progressEventArg.Cancelled;
        }
    }
}
