// Stand-in for the Crestron SIMPL+ runtime's signals, which run only on a Crestron control processor.
// Members marked "host side" are what the SIMPL program's part uses to drive a module.
using System;
using System.Collections.Generic;

namespace Crestron.Logos.SplusObjects
{
    public class InputChangeHandlerWrapper
    {
        public Func<object, object> Handler { get; private set; }

        public InputChangeHandlerWrapper(Func<object, object> handler, bool value)
        {
            Handler = handler;
        }
    }

    public class DigitalInput
    {
        public List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();

        public DigitalInput(uint join, SplusObject owner) { }

        // Host side: a rising edge on the input.
        public void Push()
        {
            foreach (var wrapper in OnDigitalPush)
                wrapper.Handler(new SignalEventArgs());
        }
    }

    public class StringInput
    {
        public List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();
        private readonly uint maxLength;
        private string text = string.Empty;

        public StringInput(uint join, uint maxLength, SplusObject owner)
        {
            this.maxLength = maxLength;
        }

        // Host side: a serial change, cut to the input's length.
        public void SetValue(string value)
        {
            text = value.Length > maxLength ? value.Substring(0, (int)maxLength) : value;
            foreach (var wrapper in OnSerialChange)
                wrapper.Handler(new SignalEventArgs());
        }

        public override string ToString() { return text; }
    }

    public class StringOutput
    {
        private string value = string.Empty;

        public StringOutput(uint join, SplusObject owner) { }
        public void UpdateValue(string value) { this.value = value; }
        public override string ToString() { return value; }
    }

    public class AnalogOutput
    {
        public ushort Value { get; set; }

        public AnalogOutput(uint join, SplusObject owner) { }
    }

    public class StringParameter
    {
        // Host side: the SIMPL program sets the value before FunctionMain.
        public string Value { get; set; }

        public StringParameter(uint join, SplusObject owner) { Value = string.Empty; }
        // arrayBase is the first join of the parameter array, not a length.
        public StringParameter(uint join, uint arrayBase, SplusObject owner) : this(join, owner) { }
        public override string ToString() { return Value; }
    }

    // 1-based, as SIMPL+ arrays are.
    public class InOutArray<T>
    {
        private readonly T[] items;

        public InOutArray(uint size, SplusObject owner) { items = new T[size + 1]; }

        public T this[uint index] { get { return items[index]; } set { items[index] = value; } }
        public T this[int index] { get { return items[index]; } set { items[index] = value; } }
    }

    public class CrestronString
    {
        private readonly string text;

        private CrestronString(string text) { this.text = text; }
        public static explicit operator CrestronString(string text) { return new CrestronString(text); }
        public override string ToString() { return text; }
    }
}
