/*
 * Connects a SIMPL+ module's signals to a RegExSplitParser object. The initialize methods create
 * the input, output and parameter signals and the parser. FunctionMain then subscribes to the
 * parser's group-result event and sets the parser's Pattern from the REGEXPATTERN parameter. Each
 * change on INPUT appends its text to the parser, and a rising PARSE runs Parse. The result
 * handler writes the parser's Count to OUTPUT_COUNT and payload entries 1 to 10 to the ten string
 * outputs.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusObjects;

namespace UserModule_ZENLETIX_REGULAREXPRESSION_SPLIT_SERIAL_PARSER_V1_0
{
    public class UserModuleClass_ZENLETIX_REGULAREXPRESSION_SPLIT_SERIAL_PARSER_V1_0 : Crestron.Logos.SplusObjects.SplusObject
    {
        
        
        public override object FunctionMain(Object __obj__)
        {
            try
            {
                SplusExecutionContext __context__ = SplusFunctionMainStartCode();
                __context__.SourceCodeLine = 137;
                // Blocks until module initialization finishes, so that PARSER and REGEXPATTERN
                // have been created before the code below uses them.
                WaitForInitializationComplete();
				__context__.SourceCodeLine = 139;
				try
				{
					// g_criticalSection is static, so it is shared by every instance of this
					// module, and only one instance at a time can add its handler.
					g_criticalSection.Enter();
					PARSER.OnRegExGroupResults += new ZENLETIX.RegExParser.Lib.EventArguments.RegExGroupResultEventHandler(ONREGEXGROUPRESULTS);
				}
				finally
				{
					g_criticalSection.Leave();
				}
				__context__.SourceCodeLine = 141;
				// Runs after the handler is attached, so any result the parser raises from here on
				// reaches ONREGEXGROUPRESULTS.
				PARSER . Pattern = ( REGEXPATTERN ) . ToString ( ) ; 
                
                
            }
            
            catch (Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            return __obj__;
            
        }
        
		/// <summary>
		/// Signal indices: each signal kind is numbered on its own, so PARSE, INPUT and
		/// OUTPUT_COUNT can all use 0; the ten string outputs take indices 1 to 10.
		/// </summary>
		const uint PARSE__DigitalInput__ = 0;
		const uint INPUT__AnalogSerialInput__ = 0;
		const uint OUTPUT_COUNT__AnalogSerialOutput__ = 0;
		const uint OUTPUT__AnalogSerialOutput__ = 1;
		const uint REGEXPATTERN__Parameter__ = 10;
		private Crestron.Logos.SplusObjects.DigitalInput PARSE;
		private Crestron.Logos.SplusObjects.StringInput INPUT;
		private Crestron.Logos.SplusObjects.AnalogOutput OUTPUT_COUNT;
		private Crestron.Logos.SplusObjects.InOutArray<Crestron.Logos.SplusObjects.StringOutput> OUTPUT;
		private Crestron.Logos.SplusObjects.StringParameter REGEXPATTERN;
		private ZENLETIX.RegExParser.Lib.RegExSplitParser PARSER;
		private static CCriticalSection g_criticalSection = new CCriticalSection();
		private UserModuleClass_ZENLETIX_REGULAREXPRESSION_SPLIT_SERIAL_PARSER_V1_0.SplusNVRAM _SplusNVRAM = null;
		/// <summary>
		/// Wraps CEvent so that SIMPL+ code gets 1 or 0 instead of a bool.
		/// </summary>
		public class __CEvent__ : CEvent
		{
			public __CEvent__() {}
			public void Close() { base.Close(); }
			public int Reset() { return base.Reset() ? 1 : 0; }
			public int Set() { return base.Set() ? 1 : 0; }
			public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
		}
		
		/// <summary>
		/// Wraps CMutex the same way, returning 1 or 0 from WaitForMutex.
		/// </summary>
		public class __CMutex__ : CMutex
		{
			public __CMutex__() {}
			public void Close() { base.Close(); }
			public void ReleaseMutex() { base.ReleaseMutex(); }
			public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
		}
		
		/// <summary>
		/// Holds no fields, so this module has nothing stored in NVRAM.
		/// </summary>
		[SplusStructAttribute(-1, true, false)]
		public class SplusNVRAM : SplusStructureBase
		{
		
			public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
			
			
			
			
		};
		
		public void ONREGEXGROUPRESULTS(object __sender__, ZENLETIX.RegExParser.Lib.EventArguments.RegExGroupResultEventArgs ARGS)  { try { SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode(); 
// The parser that raised the event is read back from the sender, and its Count gives the analog
// output.
ZENLETIX.RegExParser.Lib.RegExSplitParser Parser  = (ZENLETIX.RegExParser.Lib.RegExSplitParser)__sender__;



__context__.SourceCodeLine = 99;
// The parser keeps the count as a ushort, so a count above 65535 wraps.
OUTPUT_COUNT . Value = Parser.Count ; 
__context__.SourceCodeLine = 101;
// x runs from 1 to 10, matching OUTPUT's 1-based slots, and the same x indexes Payload, so
// Payload[0] is never output.
for ( ushort x = 1; x <= 10; x++ ) 
    { 
    __context__.SourceCodeLine = 103;
    try 
        { 
        __context__.SourceCodeLine = 105;
        OUTPUT [ x]  . UpdateValue ( ARGS . Payload [ x ]  ) ; 
        } 
    
    catch (System.Exception __splus_exception__)
        { 
        // Any failure reading Payload[x] or updating the output is logged, and that output is then
        // set to an empty string. For example, when Payload has no entry at x = 7, outputs 7
        // through 10 are cleared one by one.
        new SimplPlusException(__splus_exception__, this);
        __context__.SourceCodeLine = 109;
        OUTPUT [ x]  . UpdateValue ( ""  ) ; 
        } 
    
    __context__.SourceCodeLine = 101;
    } 

        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
 

object INPUT_OnChange_0 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 119;
        // Input is only buffered in the parser here; no results are produced until PARSE is
        // pushed.
        PARSER . InputAppend ( INPUT  .ToString() ) ; 
        
        
    }
    
    catch (Exception __splus_exception__) { ObjectCatchHandler(__splus_exception__); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object PARSE_OnPush_1 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 124;
        // Runs the parser on the text appended so far; any results come back through
        // ONREGEXGROUPRESULTS.
        PARSER . Parse ( ) ; 
        
        
    }
    
    catch (Exception __splus_exception__) { ObjectCatchHandler(__splus_exception__); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

public override void LogosSplusInitialize()
{
    
    _SplusNVRAM = new SplusNVRAM( this );
    
    PARSE = new Crestron.Logos.SplusObjects.DigitalInput( PARSE__DigitalInput__, this );
    m_DigitalInputList.Add( PARSE__DigitalInput__, PARSE );
    
    OUTPUT_COUNT = new Crestron.Logos.SplusObjects.AnalogOutput( OUTPUT_COUNT__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( OUTPUT_COUNT__AnalogSerialOutput__, OUTPUT_COUNT );
    
    // 255 is passed as this string input's size.
    INPUT = new Crestron.Logos.SplusObjects.StringInput( INPUT__AnalogSerialInput__, 255, this );
    m_StringInputList.Add( INPUT__AnalogSerialInput__, INPUT );
    
    OUTPUT = new InOutArray<StringOutput>( 10, this );
    for( uint i = 0; i < 10; i++ )
    {
        // Maps i to slot i+1 and signal index 1+i; for example, i = 0 gives OUTPUT[1] on signal 1,
        // and i = 9 gives OUTPUT[10] on signal 10.
        OUTPUT[i+1] = new Crestron.Logos.SplusObjects.StringOutput( OUTPUT__AnalogSerialOutput__ + i, this );
        m_StringOutputList.Add( OUTPUT__AnalogSerialOutput__ + i, OUTPUT[i+1] );
    }
    
    REGEXPATTERN = new Crestron.Logos.SplusObjects.StringParameter( REGEXPATTERN__Parameter__, this );
    m_ParameterList.Add( REGEXPATTERN__Parameter__, REGEXPATTERN );
    
    
    INPUT.OnSerialChange.Add( new InputChangeHandlerWrapper( INPUT_OnChange_0, true ) );
    PARSE.OnDigitalPush.Add( new InputChangeHandlerWrapper( PARSE_OnPush_1, true ) );
    
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

public override void LogosSimplSharpInitialize()
{
    // PARSER is created here, and FunctionMain later attaches the handler and sets Pattern on it.
    PARSER  = new ZENLETIX.RegExParser.Lib.RegExSplitParser();
    
    
}

public UserModuleClass_ZENLETIX_REGULAREXPRESSION_SPLIT_SERIAL_PARSER_V1_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}

/// <summary>
/// Returns 1 for null and 0 otherwise, as an int for SIMPL+ callers.
/// </summary>
public int IsNull(object obj) { return (obj == null) ? 1 : 0;}
}
}
