// Stand-in for the Crestron SIMPL+ runtime, which runs only on a Crestron control processor.
// SplusObject is the base of every user module; the host (the SIMPL program) creates the module,
// wires its signals through the public signal lists and runs FunctionMain.
using System;
using System.Collections.Generic;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { ASCII }

    public abstract class SplusObject
    {
        private readonly string instanceName;
        public SplusStructureBase NVRAM { get; set; }

        // Keyed by join number; public, since the host wires signals through them.
        public Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        public Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        public Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        public Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        public Dictionary<uint, StringParameter> m_ParameterList = new Dictionary<uint, StringParameter>();

        protected SplusObject(string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType)
        {
            instanceName = InstanceName;
        }

        public abstract object FunctionMain(object __obj__);
        public virtual void LogosSplusInitialize() { }
        public virtual void LogosSimplSharpInitialize() { }

        protected SplusExecutionContext SplusFunctionMainStartCode() { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs args) { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusSimplSharpDelegateThreadStartCode() { return new SplusExecutionContext(); }

        // The host calls FunctionMain only after initialisation, so there is nothing to wait for.
        protected void WaitForInitializationComplete() { }

        // The processor's error log is standard error here.
        protected void ObjectCatchHandler(Exception e)
        {
            Console.Error.WriteLine(instanceName + ": " + e.Message);
        }

        protected void ObjectFinallyHandler() { }
        protected void ObjectFinallyHandler(SignalEventArgs args) { }
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine { get; set; }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject caller) { }
        public void PopulateCustomAttributeList(bool value) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int index, bool value1, bool value2) { }
    }

    public class SignalEventArgs : EventArgs { }

    public class SimplPlusException : Exception
    {
        public SimplPlusException(Exception inner, SplusObject owner) : base(inner.Message, inner) { }
    }

    public class SocketInfo
    {
        public bool ResolveHostName { get; private set; }
        public SocketInfo(int value, SplusObject owner) { }
    }
}
