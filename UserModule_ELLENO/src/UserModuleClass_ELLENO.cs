/*
 * Connects a string input, a parse trigger and ten regex pattern parameters to a RegExGroupParser,
 * and writes each group result to ten string outputs. LogosSimplSharpInitialize creates the
 * parser, and LogosSplusInitialize builds the signals and attaches the input handlers.
 * FunctionMain then waits for initialization, subscribes ONREGEXGROUPRESULTS under a critical
 * section, and registers the patterns. Text on INPUT is only buffered in the parser until PARSE is
 * pushed, and results come back through the subscribed event.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusObjects;
using ZENLETIX.RegExParser.Lib;

namespace UserModule_ELLENO
{
    public class UserModuleClass_ELLENO : SplusObject
    {
        /// <summary>
        /// Static, so one lock is shared by every instance of this module; in the shown code it
        /// guards only the result-event subscription.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        private const uint PARSE__DigitalInput__ = 0;
        private const uint INPUT__AnalogSerialInput__ = 0;
        private const uint OUTPUT__AnalogSerialOutput__ = 0;
        /// <summary>
        /// Pattern parameters are numbered from 10 upward (10 through 19), separately from the
        /// input and output numbers, which start at 0.
        /// </summary>
        private const uint REGEXPATTERN__Parameter__ = 10;
        
        Crestron.Logos.SplusObjects.DigitalInput PARSE;
        Crestron.Logos.SplusObjects.StringInput INPUT;
        InOutArray<Crestron.Logos.SplusObjects.StringOutput> OUTPUT;
        InOutArray<Crestron.Logos.SplusObjects.StringParameter> REGEXPATTERN;
        RegExGroupParser PARSER;
        SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Payload entries 1 through 10 are copied to OUTPUT 1 through 10, so payload slot 0 is
        /// never written out. There is no catch here, so an exception still leaves after
        /// ObjectFinallyHandler runs.
        /// </summary>
        public void ONREGEXGROUPRESULTS(Object __sender__, ZENLETIX.RegExParser.Lib.EventArguments.RegExGroupResultEventArgs ARGS)
            { 
            try
            { 
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                __context__.SourceCodeLine = 98;
                // Y runs 1 through 10, matching the 1-based indexing used when OUTPUT was filled.
                for ( ushort Y = 1; Y <= 10; Y++ ) 
                    { 
                    __context__.SourceCodeLine = 100;
                    OUTPUT [ Y]  .UpdateValue ( ARGS . Payload [ Y ]  ) ; 
                    __context__.SourceCodeLine = 98;
                    } 
                
            }
            
            finally { ObjectFinallyHandler(); }
            
        }

/// <summary>
/// Each serial change appends the current INPUT text, at most 255 characters as sized at
/// construction, to the parser's buffer. Nothing is matched until PARSE is pushed.
/// </summary>
object INPUT_OnChange_0 ( Object __EventInfo__ )


    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 109;
        PARSER . InputAppend ( INPUT  .ToString()) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
}

/// <summary>
/// Parses whatever has been appended so far. Any group results arrive through ONREGEXGROUPRESULTS
/// once FunctionMain has subscribed it.
/// </summary>
object PARSE_OnPush_1 ( Object __EventInfo__ )
{
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 114;
        PARSER . Parse ( ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        __context__.SourceCodeLine = 127;
        // Blocks until signal setup has finished, so the subscription and pattern registration
        // below see fully built parameters.
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 129;
        try
        {
            g_criticalSection.Enter();
            // The finally block releases the shared lock even if the subscription throws.
            PARSER . OnRegExGroupResults  += ONREGEXGROUPRESULTS;
        }
        finally
        {
            g_criticalSection.Leave();
        }
        
        __context__.SourceCodeLine = 131;
        for ( ushort Y = 1; Y <= 10; Y++ ) 
            { 
            __context__.SourceCodeLine = 133;
            // Parameter Y is registered under index Y, for example REGEXPATTERN[3] becomes pattern
            // 3. Pattern values are read only here, at startup.
            PARSER . AddPattern ( Y , REGEXPATTERN [ Y ] .ToString ( )) ; 
            __context__.SourceCodeLine = 131;
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    return __obj__;
    
}

public override void LogosSplusInitialize()
{
    _SplusNVRAM = new SplusNVRAM( this );
    
    PARSE = new Crestron.Logos.SplusObjects.DigitalInput( PARSE__DigitalInput__, this );
    m_DigitalInputList.Add( PARSE__DigitalInput__, PARSE );
    
    INPUT = new Crestron.Logos.SplusObjects.StringInput( INPUT__AnalogSerialInput__, 255, this );
    m_StringInputList.Add( INPUT__AnalogSerialInput__, INPUT );
    
    OUTPUT = new InOutArray<Crestron.Logos.SplusObjects.StringOutput>( 10, this );
    for( uint i = 0; i < 10; i++ )
    {
        // OUTPUT is filled 1-based: with i from 0 to 9, slot i+1 gets signal number i, so
        // OUTPUT[1] is signal 0 and OUTPUT[10] is signal 9.
        OUTPUT[i+1] = new Crestron.Logos.SplusObjects.StringOutput( OUTPUT__AnalogSerialOutput__ + i, this );
        m_StringOutputList.Add( OUTPUT__AnalogSerialOutput__ + i, OUTPUT[i+1] );
    }
    
    REGEXPATTERN = new InOutArray<Crestron.Logos.SplusObjects.StringParameter>( 10, this );
    for( uint i = 0; i < 10; i++ )
    {
        // Slot i+1 gets parameter number 10+i; the second argument passes the base number 10.
        REGEXPATTERN[i+1] = new Crestron.Logos.SplusObjects.StringParameter( REGEXPATTERN__Parameter__ + i, REGEXPATTERN__Parameter__, this );
        m_ParameterList.Add( REGEXPATTERN__Parameter__ + i, REGEXPATTERN[i+1] );
    }
    
    
    // Both wrappers route the signal events to the handlers above.
    INPUT.OnSerialChange.Add( new InputChangeHandlerWrapper( INPUT_OnChange_0, true ) );
    PARSE.OnDigitalPush.Add( new InputChangeHandlerWrapper( PARSE_OnPush_1, true ) );
    
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

public override void LogosSimplSharpInitialize()
{
    // FunctionMain and both input handlers use PARSER, so it has to exist before any of them runs.
    PARSER = new RegExGroupParser();
}

/// <summary>
/// Wraps CEvent so that Reset, Set and Wait return 1 for true and 0 for false instead of a bool.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() : base() {}
    
    
    /// <summary>
    /// Close the event
    /// </summary>
    /// 
    public void Close()
    {
        base.Close();
    }
    
    /// <summary>
    /// Reset the event
    /// </summary>
    /// 
    public int Reset()
    {
        if ( base.Reset() )
            return 1;
        else
            return 0;
    }
    
    /// <summary>
    /// Set the event
    /// </summary>
    /// 
    public int Set()
    {
        if ( base.Set() )
            return 1;
        else
            return 0;
    }
    
    /// <summary>
    /// Wait for an event
    /// </summary>
    /// 
    /// <param name="timeOutInMs">
    /// Timeout in milli seconds
    /// </param> 
    public int Wait( int timeOutInMs )
    {
        if ( base.Wait( timeOutInMs ) )
            return 1;
        else
            return 0;
    }
}
    
/// <summary>
/// Wraps CMutex the same way: WaitForMutex returns 1 on success and 0 otherwise.
/// </summary>
public class __CMutex__ : CMutex
{
    public __CMutex__() : base() {}
    
    /// <summary>
    /// Closes the mutex
    /// </summary>
    public void Close()
    {
        base.Close();
    }
    
    /// <summary>
    /// Releases the mutex
    /// </summary>
    public void ReleaseMutex()
    {
        base.ReleaseMutex();
    }
    
    /// <summary>
    /// Wait for the mutex
    /// </summary> 
    public int WaitForMutex()
    {
        if ( base.WaitForMutex() )
            return 1;
        else
            return 0;
    }
}
    
public UserModuleClass_ELLENO ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType)
{
}

 public int IsNull ( object obj )
    {
    // Returns 1 when obj is null, otherwise 0.
    return (obj == null) ? 1 : 0;
    }
    

/// <summary>
/// Declares no fields of its own; the instance created in LogosSplusInitialize is assigned to
/// NVRAM.
/// </summary>
[SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
}

}

}
