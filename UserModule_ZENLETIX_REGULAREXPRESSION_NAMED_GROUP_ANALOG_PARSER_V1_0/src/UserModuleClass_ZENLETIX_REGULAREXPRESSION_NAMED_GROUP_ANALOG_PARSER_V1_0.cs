/*
 * Connects a serial text input to a named-group regular expression parser and turns up to ten
 * captured values into analog outputs. LogosSplusInitialize builds the signals and parameters and
 * hooks the input handlers, LogosSimplSharpInitialize creates the parser, and FunctionMain waits
 * for initialization before it subscribes to results, sets the pattern and registers the group
 * names. Each change on INPUT appends text to the parser, and each push on PARSE asks it to parse.
 * The parser raises its results event, and that handler copies the payload entries into OUTPUT 1
 * to 10.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_ZENLETIX_REGULAREXPRESSION_NAMED_GROUP_ANALOG_PARSER_V1_0
{
    public class UserModuleClass_ZENLETIX_REGULAREXPRESSION_NAMED_GROUP_ANALOG_PARSER_V1_0 : SplusObject
    {
        /// <summary>
        /// Static, so one lock is shared by every instance of this module; here it only guards the
        /// subscription to the parser's results event in FunctionMain.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        // *****************
        // EVENT HANDLER
        // *****************
        public void ONREGEXGROUPRESULTS(object __sender__, ZENLETIX.RegExParser.Lib.EventArguments.RegExGroupResultEventArgs ARGS)
        {
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 99;
                
                // Walks outputs 1 through 10 inclusive.
                for (ushort i = 1; i <= 10; i++)
                    { 
                    __context__.SourceCodeLine = 101;
                    try 
                        { 
                        __context__.SourceCodeLine = 103;
                        // The int from Atoi is cast to ushort without a range check, so a value
                        // outside 0 to 65535 wraps; for example 70000 becomes 70000 - 65536 =
                        // 4464.
                        OUTPUT[ i ] . Value = (ushort) ( Functions.Atoi( (CrestronString) ARGS .Payload[ i ]) ) ; 
                        } 
                    
                    catch (Exception __localExceptionObject__)
                    {
                        // Any failure for one index, such as a missing payload entry or a bad
                        // conversion, is reported and only that output is forced to 0; the loop
                        // then goes on to the next index.
                        new SimplPlusException( __localExceptionObject__, this );
                        __context__.SourceCodeLine = 107;
                        OUTPUT[ i ] . Value = 0 ;
                        } 
                    
                    __context__.SourceCodeLine = 99;
                    }
                    
                
                
            }
            finally { ObjectFinallyHandler(); }
            }
            
        
        
        // *****************
        // EVENT HANDLER
        // *****************
        private object INPUT_OnChange_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
                
                __context__.SourceCodeLine = 117;
                // Only appends the current input text; no parse happens until PARSE is pushed, so
                // several input changes can build up one string.
                PARSER . InputAppend (  INPUT.ToString() ) ; 
                
                
            }
            catch(Exception __exception)
            {
                ObjectCatchHandler(__exception);
            }
            finally { ObjectFinallyHandler(__eInfo__); }
            return this;
            
        }
        
    
    // *****************
    // EVENT HANDLER
    // *****************
    private object PARSE_OnPush_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            
            __context__.SourceCodeLine = 122;
            // Results arrive through ONREGEXGROUPRESULTS, which is subscribed in FunctionMain.
            PARSER . Parse ( ) ; 
            
            
        }
        catch(Exception __exception)
        {
            ObjectCatchHandler(__exception);
        }
        finally { ObjectFinallyHandler(__eInfo__); }
        return this;
        
    }
    
// *****************
// Main Function
// *****************
public override object FunctionMain (  object __obj__ ) 
    {   
        try
        {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            
            __context__.SourceCodeLine = 135;
            // The parser and the parameters must exist before they are used, so everything below
            // waits for initialization to finish.
            WaitForInitializationComplete ( ) ; 
            __context__.SourceCodeLine = 137;
            try 
                {
                g_criticalSection .Enter ( ) ;
                // The handler is attached before the pattern and group names are set, so it is
                // already in place when the first parse runs.
                PARSER . OnRegExGroupResults  +=  new ZENLETIX.RegExParser.Lib.EventArguments.RegExGroupResultEventHandler(ONREGEXGROUPRESULTS);
                }
            finally { g_criticalSection .Leave ( ); }
                
            __context__.SourceCodeLine = 139;
            PARSER . Pattern  =  REGEXPATTERN.ToString() ; 
            __context__.SourceCodeLine = 141;
            
            for (ushort i = 1; i <= 10; i++)
                { 
                __context__.SourceCodeLine = 143;
                // Group index i pairs with REGEXNAMEDGROUP[i] and later with OUTPUT[i], which ties
                // the tenth named group to the tenth analog output.
                PARSER . AddGroupNames ( i ,  REGEXNAMEDGROUP[ i ] .ToString()) ; 
                __context__.SourceCodeLine = 141;
                }
                
                
            
        }
        catch(Exception __exception)
        {
            ObjectCatchHandler(__exception);
            }
        finally { ObjectFinallyHandler( ); }
    
    return __obj__;
    }
    
// *****************
// NVRAM Structure
// *****************
[SplusStructAttribute(-1, true, false)]
public class SplusNVRAM  : SplusStructureBase
{


    public SplusNVRAM( SplusObject __caller__ ) : base ( __caller__ ) {}

}

    public override void LogosSplusInitialize()
    {
        _SplusNVRAM = new SplusNVRAM(this);
        
        PARSE = new DigitalInput( PARSE__DigitalInput__, this );
        m_DigitalInputList.Add( PARSE__DigitalInput__, PARSE );
        
        OUTPUT = new InOutArray<AnalogOutput>( 10, this );
        // The loop counts from 0, while the arrays are 1-based, so slot i+1 gets signal number
        // OUTPUT__AnalogSerialOutput__ + i, which gives signals 0 to 9 for slots 1 to 10.
        for( uint i = 0; i < 10; i++ )
        {
            OUTPUT[i+1] = new AnalogOutput( OUTPUT__AnalogSerialOutput__ + i, this );
            m_AnalogOutputList.Add( OUTPUT__AnalogSerialOutput__ + i, OUTPUT[i+1] );
        }
        
        // Declared to hold at most 255 characters.
        INPUT = new StringInput( INPUT__AnalogSerialInput__, 255, this );
        m_StringInputList.Add( INPUT__AnalogSerialInput__, INPUT );
        
        REGEXPATTERN = new StringParameter( REGEXPATTERN__Parameter__, this );
        m_ParameterList.Add( REGEXPATTERN__Parameter__, REGEXPATTERN );
        
        REGEXNAMEDGROUP = new InOutArray<StringParameter>( 10, this );
        for( uint i = 0; i < 10; i++ )
        {
            // The parameter numbers run from 11 to 20 for slots 1 to 10, which starts them just
            // after REGEXPATTERN at 10.
            REGEXNAMEDGROUP[i+1] = new StringParameter( REGEXNAMEDGROUP__Parameter__ + i, REGEXNAMEDGROUP__Parameter__, this );
            m_ParameterList.Add( REGEXNAMEDGROUP__Parameter__ + i, REGEXNAMEDGROUP[i+1] );
        }
        
        
        // These registrations send input changes and digital pushes to the two private handlers
        // above.
        INPUT.OnSerialChange.Add( new InputChangeHandlerWrapper( INPUT_OnChange_0, true ) );
        PARSE.OnDigitalPush.Add( new InputChangeHandlerWrapper( PARSE_OnPush_1, true ) );
        
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    public override void LogosSimplSharpInitialize()
    {
        // Runs apart from LogosSplusInitialize, so PARSER is created before FunctionMain reaches
        // it.
        PARSER  = new ZENLETIX.RegExParser.Lib.RegExNamedGroupParser();
        
        
    }
    
    public UserModuleClass_ZENLETIX_REGULAREXPRESSION_NAMED_GROUP_ANALOG_PARSER_V1_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise, which gives an integer flag instead of a bool.
    /// </summary>
    public int IsNull( object obj )
    {
        return (obj == null) ? 1 : 0;
    }
    
    /// <summary>
    /// PARSE, INPUT and OUTPUT all use number 0, but each is added to a different signal list, so
    /// their keys do not clash.
    /// </summary>
    private const uint PARSE__DigitalInput__ = 0;
    private const uint INPUT__AnalogSerialInput__ = 0;
    private const uint OUTPUT__AnalogSerialOutput__ = 0;
    private const uint REGEXPATTERN__Parameter__ = 10;
    private const uint REGEXNAMEDGROUP__Parameter__ = 11;
    
    DigitalInput PARSE;
    StringInput INPUT;
    InOutArray<AnalogOutput> OUTPUT;
    StringParameter REGEXPATTERN;
    InOutArray<StringParameter> REGEXNAMEDGROUP;
    ZENLETIX.RegExParser.Lib.RegExNamedGroupParser PARSER;
    
    SplusNVRAM _SplusNVRAM = null;
    
    public class __CEvent__ : CEvent
    {
        public __CEvent__() {}
        public new void Close() { base.Close(); }
        /// <summary>
        /// The base calls return a bool, and each wrapper turns it into 1 for true and 0 for false.
        /// </summary>
        public new int Reset() { return base.Reset() ? 1 : 0; }
        public new int Set() { return base.Set() ? 1 : 0; }
        public new int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    public class __CMutex__ : CMutex
    {
        public __CMutex__() {}
        public new void Close() { base.Close(); }
        public new void ReleaseMutex() { base.ReleaseMutex(); }
        public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
}
}
