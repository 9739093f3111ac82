/*
 * Connects a serial input, a digital trigger and ten string parameters to an external
 * regular-expression group parser, and shows the parsed group values on ten analog outputs.
 * LogosSimplSharpInitialize creates the parser, LogosSplusInitialize builds the signals and hooks
 * their handlers, and FunctionMain then subscribes to the parser's results and registers the ten
 * patterns. Each change of the serial input passes its text to the parser. A push on the digital
 * input asks the parser to parse. The results event converts each payload entry to a number for
 * the matching output.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusObjects;

namespace UserModule_SOLNEFEN
{
    public class UserModuleClass_SOLNEFEN : Crestron.Logos.SplusObjects.SplusObject
    {
        /// <summary>
        /// Static, so a single lock is shared by every instance of this module; event subscription
        /// in FunctionMain is serialized across all of them.
        /// </summary>
        static Crestron.SimplSharp.CCriticalSection g_criticalSection = new Crestron.SimplSharp.CCriticalSection();
        
        /// <summary>
        /// Null until LogosSimplSharpInitialize runs; FunctionMain and all handlers assume it
        /// exists by then.
        /// </summary>
        ZENLETIX.RegExParser.Lib.RegExGroupParser PARSER; 
        /// <summary>
        /// PARSE and INPUT both use index 0 but go into separate digital and string lists, so they
        /// do not clash.
        /// </summary>
        private const uint PARSE__DigitalInput__ = 0;
        private const uint INPUT__AnalogSerialInput__ = 0;
        private const uint OUTPUT__AnalogSerialOutput__ = 0;
        private const uint REGEXPATTERN__Parameter__ = 10;
        private Crestron.Logos.SplusObjects.DigitalInput PARSE;
        private Crestron.Logos.SplusObjects.StringInput INPUT;
        /// <summary>
        /// Addressed from 1 to 10, as the loops and the i+1 offsets show.
        /// </summary>
        private Crestron.Logos.SplusObjects.InOutArray<Crestron.Logos.SplusObjects.AnalogOutput> OUTPUT;
        private Crestron.Logos.SplusObjects.InOutArray<Crestron.Logos.SplusObjects.StringParameter> REGEXPATTERN;
        private UserModuleClass_SOLNEFEN.SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Runs once per results event from the parser and reads payload entries 1 to 10; entry 0
        /// is never read. Each entry is converted on its own, so a failure on one does not stop the
        /// rest. For example, a payload "42" in entry 3 sets OUTPUT[3] to 42.
        /// </summary>
        public void ONREGEXGROUPRESULTS ( object __sender__ , ZENLETIX.RegExParser.Lib.EventArguments.RegExGroupResultEventArgs ARGS )
        {
            try
            {
                // Sets up the execution context for a callback raised by the parser rather than by
                // a signal event.
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                
                __context__.SourceCodeLine = 93;
                for ( ushort I = 1; I <= 10; I++ ) 
                    { 
                    __context__.SourceCodeLine = 95;
                    try 
                    {
                        __context__.SourceCodeLine = 97;
                        OUTPUT [ I ] . Value = (ushort) ( Crestron.Logos.SplusLibrary.Functions.Atoi( (Crestron.Logos.SplusObjects.CrestronString)( ARGS.Payload[ I ] ) ) ) ; 
                        
                    }
                    
                    catch (System.Exception __splus_exception__)
                    {
                        new Crestron.Logos.SplusObjects.SimplPlusException( __splus_exception__, this );
                        
                        __context__.SourceCodeLine = 101;
                        // A payload that is missing or cannot be converted drives the output to 0
                        // instead of leaving its previous value.
                        OUTPUT [ I ] . Value = 0 ; 
                        }
                    
                    __context__.SourceCodeLine = 93;
                    } 
                
            }
            finally { ObjectFinallyHandler(); }
            }
            
        /// <summary>
        /// Fires on every change of INPUT and forwards the whole current string. Parsing does not
        /// happen here; it waits for a PARSE push.
        /// </summary>
        private object INPUT_OnChange_0 ( object __EventInfo__ )
        {
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 111;
                PARSER . InputAppend ( INPUT  .ToString() ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    /// <summary>
    /// Starts a parse only. Results come back through ONREGEXGROUPRESULTS, not through this call.
    /// </summary>
    private object PARSE_OnPush_1 ( object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 116;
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
                
                __context__.SourceCodeLine = 129;
                // Patterns and subscription must wait until parameters and signals are ready,
                // otherwise REGEXPATTERN could be read too early.
                WaitForInitializationComplete ( ) ; 
                __context__.SourceCodeLine = 131;
                try {
                // Enter and Leave sit in try/finally so the shared lock is released even if the
                // subscription throws.
                g_criticalSection.Enter(); 
                PARSER . OnRegExGroupResults  += new ZENLETIX.RegExParser.Lib.EventArguments.RegExGroupResultEventHandler( ONREGEXGROUPRESULTS  ) ; 
                }
                finally {
                g_criticalSection.Leave();
                }
                __context__.SourceCodeLine = 133;
                // Registers each parameter string with its slot number 1 to 10 as the identifier.
                for ( ushort I = 1; I <= 10; I++ ) 
                    { 
                    __context__.SourceCodeLine = 135;
                    PARSER . AddPattern ( I , REGEXPATTERN [ I ] .ToString() ) ; 
                    __context__.SourceCodeLine = 133;
                    } 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            return __obj__;
            
        }
        
    /// <summary>
    /// Creates every signal, stores each in the base class lists under its index, and attaches the
    /// input handlers.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        Crestron.Logos.SplusObjects.SocketInfo __socketinfo__ = new Crestron.Logos.SplusObjects.SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new UserModuleClass_SOLNEFEN.SplusNVRAM( this ) ;
        
        PARSE = new Crestron.Logos.SplusObjects.DigitalInput( PARSE__DigitalInput__, this );
        m_DigitalInputList.Add( PARSE__DigitalInput__, PARSE );
        
        OUTPUT = new Crestron.Logos.SplusObjects.InOutArray<Crestron.Logos.SplusObjects.AnalogOutput>( 10, this );
        // Loop counter 0 to 9 gives signal indices 0 to 9, stored at array positions 1 to 10.
        for( uint i = 0; i < 10; i++ )
        {
            OUTPUT[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( OUTPUT__AnalogSerialOutput__ + i, this );
            m_AnalogOutputList.Add( OUTPUT__AnalogSerialOutput__ + i, OUTPUT[i+1] );
        }
        
        // Limits the incoming string to 255 characters.
        INPUT = new Crestron.Logos.SplusObjects.StringInput( INPUT__AnalogSerialInput__, 255, this );
        m_StringInputList.Add( INPUT__AnalogSerialInput__, INPUT );
        
        REGEXPATTERN = new Crestron.Logos.SplusObjects.InOutArray<Crestron.Logos.SplusObjects.StringParameter>( 10, this );
        for( uint i = 0; i < 10; i++ )
        {
            // The parameter signal indices start at 10, which places them after any other signals.
            // The second argument, REGEXPATTERN__Parameter__, is the first index of the array.
            REGEXPATTERN[i+1] = new Crestron.Logos.SplusObjects.StringParameter( REGEXPATTERN__Parameter__ + i, REGEXPATTERN__Parameter__, this );
            m_ParameterList.Add( REGEXPATTERN__Parameter__ + i, REGEXPATTERN[i+1] );
        }
        
        
        // Handlers are attached only after every signal they touch exists.
        INPUT.OnSerialChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( INPUT_OnChange_0, true ) );
        PARSE.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PARSE_OnPush_1, true ) );
        
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        // The NVRAM structure declares no fields, so nothing is kept across restarts.
        NVRAM = _SplusNVRAM;
    }
    
    /// <summary>
    /// Creating the parser here is what allows FunctionMain and the handlers to use PARSER.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        
        PARSER  = new ZENLETIX.RegExParser.Lib.RegExGroupParser();
        
    }
    
    public UserModuleClass_SOLNEFEN ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
     /// <summary>
     /// Returns an integer flag, 1 for null and 0 otherwise, instead of a bool.
     /// </summary>
     public int IsNull ( object obj )
         { return (obj == null) ? 1 : 0; }
    
    
    [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : Crestron.Logos.SplusObjects.SplusStructureBase
    {
        
        public SplusNVRAM( Crestron.Logos.SplusObjects.SplusObject __caller__ ) : base( __caller__ ) {}
        
        
    }
    
    /// <summary>
    /// Turns the bool results of the base event methods into 1 or 0 integers.
    /// </summary>
    public class __CEvent__ : Crestron.SimplSharp.CEvent
    {
        public __CEvent__() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    
    /// <summary>
    /// Same integer conversion as the event wrapper, applied to the mutex wait.
    /// </summary>
    public class __CMutex__ : Crestron.SimplSharp.CMutex
    {
        public __CMutex__() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
}
}
