/*
 * Wraps a regular-expression named-group parser as a control-system module. Serial text arriving
 * on INPUT is appended to the parser's buffer, and a push on PARSE asks the parser to run. Results
 * come back through an event that writes up to ten string outputs. LogosSimplSharpInitialize
 * creates the parser, and LogosSplusInitialize builds the signals and hooks the input handlers.
 * After initialization completes, FunctionMain subscribes to the result event and passes the
 * pattern and ten group names to the parser, which every handler then shares.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using ZENLETIX.RegExParser.Lib;
using ZENLETIX.RegExParser.Lib.EventArguments;

namespace UserModule_ZENLETIX_REGULAREXPRESSION_NAMED_GROUP_SERIAL_PARSER_V1_0
{
    public class UserModuleClass_ZENLETIX_REGULAREXPRESSION_NAMED_GROUP_SERIAL_PARSER_V1_0 : SplusObject
    {
        /// <summary>
        /// Static, so one lock is shared by every instance of this module. Here it only guards the
        /// event subscription in FunctionMain.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        DigitalInput PARSE;
        StringInput INPUT;
        InOutArray<StringOutput> OUTPUT;
        StringParameter REGEXPATTERN;
        InOutArray<StringParameter> REGEXNAMEDGROUP;
        
		private RegExNamedGroupParser PARSER;
		private SplusNVRAM _SplusNVRAM;
		
		const uint PARSE__DigitalInput__ = 0;
		const uint INPUT__AnalogSerialInput__ = 0;
		const uint OUTPUT__AnalogSerialOutput__ = 0;
		/// <summary>
		/// The named-group parameters take consecutive indices from this base, so
		/// REGEXNAMEDGROUP[3] is parameter 11 + 2 = 13.
		/// </summary>
		const uint REGEXPATTERN__Parameter__ = 10;
		const uint REGEXNAMEDGROUP__Parameter__ = 11;
        
		/// <summary>
		/// Copies Payload[1] through Payload[10] into OUTPUT[1] through OUTPUT[10].
		/// </summary>
		public void ONREGEXGROUPRESULTS(object __sender__, RegExGroupResultEventArgs ARGS)
		{
			try
			{
				SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
				__context__.SourceCodeLine = 99;
				for(ushort I = 1; I <= 10; I++)
				{
					__context__.SourceCodeLine = 101;
					// Each slot has its own try. If reading or writing one entry throws, for
					// example on a shorter payload, the error is reported and that output is
					// cleared to empty. The loop then continues, so the other slots still update.
					try 
					{ 
					__context__.SourceCodeLine = 103;
					OUTPUT [ I] . UpdateValue ( ARGS . Payload [ I ]  ) ; 
					} 
					
					catch (Exception e) 
					{ 
					new SimplPlusException(e, this);
					__context__.SourceCodeLine = 107;
					OUTPUT [ I] . UpdateValue ( "" ) ; 
					}
					
					__context__.SourceCodeLine = 99;
				}
			}
			finally { ObjectFinallyHandler(); }
			
		}
		
		/// <summary>
		/// Only adds the latest INPUT text to the parser's buffer and does not parse. INPUT holds
		/// at most 255 characters per change.
		/// </summary>
		object INPUT_OnChange_0 ( Object __EventInfo__ )
		{
			Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
			try
			{
				SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
				__context__.SourceCodeLine = 117;
				PARSER . InputAppend ( Functions.ToString( INPUT ) ) ; 
				
			}
			catch(Exception e) { ObjectCatchHandler(e); }
			finally { ObjectFinallyHandler(__SignalEventArg__); }
			return this;
			
		}
		
		
		/// <summary>
		/// Parsing runs on the rising edge only, against whatever INPUT has appended so far.
		/// </summary>
		object PARSE_OnPush_1 ( Object __EventInfo__ )
		{
			Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
			try
			{
				SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
				__context__.SourceCodeLine = 122;
				PARSER . Parse ( ) ; 
				
			}
			catch(Exception e) { ObjectCatchHandler(e); }
			finally { ObjectFinallyHandler(__SignalEventArg__); }
			return this;
			
		}
		
		
		
		public override object FunctionMain (  object __obj__ ) 
			{ 
			try
			{
				SplusExecutionContext __context__ = SplusFunctionMainStartCode();
				__context__.SourceCodeLine = 135;
				// Configuration waits until the module's signals and parameters are ready, so the
				// pattern and group-name values read below are populated.
				WaitForInitializationComplete ( ) ; 
				__context__.SourceCodeLine = 137;
				g_criticalSection . Enter ( ) ;
				try { PARSER . OnRegExGroupResults  += ONREGEXGROUPRESULTS; }
				finally { g_criticalSection . Leave ( ); }
				
				__context__.SourceCodeLine = 139;
				PARSER . Pattern = Functions.ToString ( REGEXPATTERN ) ; 
				__context__.SourceCodeLine = 141;
				// Group names are handed over with the same 1-based index, 1 to 10, that the
				// result handler uses for OUTPUT and Payload.
				for(ushort INDEX = 1; INDEX <= 10; INDEX++)
				{
					__context__.SourceCodeLine = 143;
					PARSER . AddGroupNames ( INDEX , Functions.ToString( REGEXNAMEDGROUP[ INDEX ] ) ) ; 
					__context__.SourceCodeLine = 141;
					
				}
				
				
			}
			catch(Exception e) { ObjectCatchHandler(e); }
			finally { ObjectFinallyHandler(); }
			return __obj__;
			}
			
		public override void LogosSplusInitialize()
		{
			_SplusNVRAM = new SplusNVRAM( this ); 
			
			PARSE  = new Crestron.Logos.SplusObjects.DigitalInput( PARSE__DigitalInput__, this );
			m_DigitalInputList.Add( PARSE__DigitalInput__, PARSE );
			
			INPUT  = new Crestron.Logos.SplusObjects.StringInput( INPUT__AnalogSerialInput__, 255, this );
			m_StringInputList.Add( INPUT__AnalogSerialInput__, INPUT );
			
			OUTPUT = new InOutArray<StringOutput>( 10, this );
			// InOutArray is indexed from 1, hence i+1, while signal indices start at 0.
			for( uint i = 0; i < 10; i++ )
			{
			    OUTPUT[i+1] = new Crestron.Logos.SplusObjects.StringOutput( OUTPUT__AnalogSerialOutput__ + i, this );
				m_StringOutputList.Add( OUTPUT__AnalogSerialOutput__ + i, OUTPUT[i+1] );
			}
			
			REGEXPATTERN = new Crestron.Logos.SplusObjects.StringParameter( REGEXPATTERN__Parameter__, this );
			m_ParameterList.Add( REGEXPATTERN__Parameter__, REGEXPATTERN );
			
			REGEXNAMEDGROUP = new InOutArray<StringParameter>( 10, this );
			for( uint i = 0; i < 10; i++ )
			{
			    // The second argument is the base index of the parameter array, shared by all ten
			    // entries.
			    REGEXNAMEDGROUP[i+1] = new Crestron.Logos.SplusObjects.StringParameter( REGEXNAMEDGROUP__Parameter__ + i, REGEXNAMEDGROUP__Parameter__, this );
				m_ParameterList.Add( REGEXNAMEDGROUP__Parameter__ + i, REGEXNAMEDGROUP[i+1] );
			}
			
			
			// Handlers are attached only after the signals exist.
			INPUT.OnSerialChange.Add( new InputChangeHandlerWrapper( INPUT_OnChange_0, true ) );
			PARSE.OnDigitalPush.Add( new InputChangeHandlerWrapper( PARSE_OnPush_1, true ) );
			
			_SplusNVRAM.PopulateCustomAttributeList( true );
			
			NVRAM = _SplusNVRAM;
			
		}
		
		public override void LogosSimplSharpInitialize()
		{
			// The parser must exist before FunctionMain or any input handler uses it.
			PARSER = new RegExNamedGroupParser();
			
			
		}
		
		public UserModuleClass_ZENLETIX_REGULAREXPRESSION_NAMED_GROUP_SERIAL_PARSER_V1_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ){}
        /// <summary>
        /// Returns 1 or 0 instead of a bool, giving integer-style truth values.
        /// </summary>
        public int IsNull(object obj){ if(obj == null) { return 1; } return 0; }
        /// <summary>
        /// These wrappers turn the bool results of the base event and mutex calls into 1 or 0.
        /// </summary>
        public class __CEvent__ : CEvent
        {
            public __CEvent__() : base() {}
            public new void Close() { base.Close(); }
            public new int Reset() { return base.Reset() ? 1 : 0; }
            public new int Set() { return base.Set() ? 1 : 0; }
            public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
        }
        public class __CMutex__ : CMutex
        {
            public __CMutex__() : base() {}
            public new void Close() { base.Close(); }
            public new void ReleaseMutex() { base.ReleaseMutex(); }
            public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        }
        
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
        }
        
        
    }
}
