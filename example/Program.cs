// The example program plays the SIMPL program's part, which on a Crestron control processor hosts
// the user modules: it creates one module on the runtime stand-in in stubs/, sets its string
// parameters, runs its FunctionMain, feeds each line of standard input to INPUT, pushes PARSE on an
// empty line and prints the outputs.
using System;
using System.Linq;
using Crestron.Logos.SplusObjects;

namespace Example
{
    public static class Program
    {
        public static SplusObject Create(string module)
        {
            const string name = "example", id = "1";
            var encoding = CrestronStringEncoding.ASCII;
            switch (module)
            {
                case "001": return new UserModule_ZENLETIX_REGULAREXPRESSION_SPLIT_SERIAL_PARSER_V1_0.UserModuleClass_ZENLETIX_REGULAREXPRESSION_SPLIT_SERIAL_PARSER_V1_0(name, id, encoding);
                case "002": return new UserModule_ZENLETIX_REGULAREXPRESSION_NAMED_GROUP_SERIAL_PARSER_V1_0.UserModuleClass_ZENLETIX_REGULAREXPRESSION_NAMED_GROUP_SERIAL_PARSER_V1_0(name, id, encoding);
                case "003": return new UserModule_SOLNEFEN.UserModuleClass_SOLNEFEN(name, id, encoding);
                case "004": return new UserModule_ELLENO.UserModuleClass_ELLENO(name, id, encoding);
                case "006": return new UserModule_ZENLETIX_REGULAREXPRESSION_NAMED_GROUP_ANALOG_PARSER_V1_0.UserModuleClass_ZENLETIX_REGULAREXPRESSION_NAMED_GROUP_ANALOG_PARSER_V1_0(name, id, encoding);
                default: return null;
            }
        }

        // Runs a module as the processor does; the parameters are set in join order.
        public static SplusObject Start(SplusObject module, params string[] parameters)
        {
            module.LogosSplusInitialize();
            var joins = module.m_ParameterList.OrderBy(p => p.Key).Select(p => p.Value);
            foreach (var pair in joins.Zip(parameters))
                pair.First.Value = pair.Second;
            module.LogosSimplSharpInitialize();
            module.FunctionMain(null);
            return module;
        }

        public static int Main(string[] args)
        {
            var module = args.Length > 0 ? Create(args[0]) : null;
            if (module == null)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- 001|002|003|004|006 [PARAMETER...]");
                return 1;
            }
            Start(module, args.Skip(1).ToArray());

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Length > 0)
                {
                    module.m_StringInputList[0].SetValue(line);
                    continue;
                }
                module.m_DigitalInputList[0].Push();
                foreach (var output in module.m_AnalogOutputList.OrderBy(o => o.Key))
                    Console.WriteLine("analog " + output.Key + ": " + output.Value.Value);
                foreach (var output in module.m_StringOutputList.OrderBy(o => o.Key))
                    Console.WriteLine("serial " + output.Key + ":" + (output.Value.ToString().Length > 0 ? " " + output.Value : ""));
            }
            return 0;
        }
    }
}
