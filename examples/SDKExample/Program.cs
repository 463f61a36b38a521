/*
 * Runs the SDK libraries from the command line. With bitmap or icon it prints CanConvert for the
 * image, converts the image with BitmapConverter or IconConverter and copies the resulting stream
 * to the output file. With wsdl it runs SDKWSDLImport.Execute on a source ('-' stands for null), a
 * destination and a mode byte. It returns 0 on success, 1 when the import gives false, and 2 for
 * any other argument list.
 */
using System;
using System.IO;
using DRADEVIO.OpenAPISDK.UtilityLibrary.Convert;
using DRADEVIO.OpenAPISDK.WSDLImportLibrary;

namespace SDKExample
{
    /// <summary>
    /// SDKライブラリの使用例
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 3 && (args[0] == "bitmap" || args[0] == "icon"))
            {
                Stream result;
                if (args[0] == "bitmap")
                {
                    BitmapConverter converter = new BitmapConverter();
                    Console.WriteLine("CanConvert: " + converter.CanConvert(args[1]));
                    result = converter.Convert(args[1]);
                }
                else
                {
                    IconConverter converter = new IconConverter();
                    Console.WriteLine("CanConvert: " + converter.CanConvert(args[1]));
                    result = converter.Convert(args[1]);
                }
                using (FileStream fs = new FileStream(args[2], FileMode.Create))
                {
                    result.CopyTo(fs);
                    Console.WriteLine("Wrote " + fs.Length + " bytes to " + args[2]);
                }
                return 0;
            }
            if (args.Length == 4 && args[0] == "wsdl")
            {
                string source = args[1] == "-" ? null : args[1];
                // byte.Parse throws for text outside 0 to 255. Mode 1 is the one the tests run
                // without a source.
                bool ok = new SDKWSDLImport().Execute(source, args[2], byte.Parse(args[3]));
                Console.WriteLine("Execute: " + ok);
                return ok ? 0 : 1;
            }
            Console.WriteLine("usage: SDKExample bitmap|icon <image> <output>");
            Console.WriteLine("       SDKExample wsdl <source|-> <destination> <0|1>");
            return 2;
        }
    }
}
