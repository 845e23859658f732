/*
 * Reads a file's version resource and PE image and prints them through a placeholder template
 * taken from the arguments. Run writes the error template to standard error on any failure and
 * rethrows. Main turns exceptions into exit codes: 1 with help text for bad arguments, the carried
 * code for ReturnCodeException, and 2 for anything else.
 */
using System;
using System.Diagnostics;
using System.IO;
using DNX.CommandLine.Helpers.Exceptions;
using DNX.Helpers.Console.CommandLine;
using DNX.Helpers.Strings.Interpolation;
using Workshell.PE;

namespace PEInfo
{
    class Program
    {
        static int Main( string[] args )
        {
            try
            {
                var result = ParserHelper.Parse<Arguments>( args );

                Run( result.Value );

                return 0;
            }
            catch( ParserResultException<Arguments> exc )
            {
                var help = ParserHelper.BuildHelp<Arguments>( exc.Result );

                Console.Error.WriteLine( help );

                return 1;
            }
            catch( ReturnCodeException exc )
            {
                Console.WriteLine( exc );

                return exc.ReturnCode;
            }
            catch( Exception exc )
            {
                Console.Error.WriteLine( "Error: {0}", exc.Message );

                return 2;
            }
        }

        static void Run( Arguments arguments )
        {
            try
            {
                var fileInfo = new FileInfo( arguments.FileName );

                // Checked up front so a missing file fails with its full path, which the error
                // template can show.
                if( !fileInfo.Exists ) throw new FileNotFoundException( "File does not exist", fileInfo.FullName );

                var executable = ExecutableImage.FromFile( fileInfo.FullName );
                var versionInfo = FileVersionInfo.GetVersionInfo( fileInfo.FullName );
                // The version information is unnamed, so its properties are bare placeholders such
                // as {ProductVersion}, while the PE image is reached under the PE prefix.
                var instances = new[]
                {
                    new NamedInstance( versionInfo, null ),
                    new NamedInstance( executable, "PE" )
                };
                var str = StringInterpolator.InterpolateWithAll( arguments.Format, instances, true );

                Console.Out.WriteLine( str );
            }
            catch( Exception exc )
            {
                // The caught exception is exposed under the name "Exception", so the error
                // template refers to its members as {Exception.Message}, and the file without a
                // name, so {Name} is the file's name.
                var instances = new[]
                {
                    new NamedInstance( new FileInfo( arguments.FileName ), null ),
                    new NamedInstance( exc, "Exception" )
                };
                var str = StringInterpolator.InterpolateWithAll( arguments.ErrorFormat, instances, true );

                Console.Error.WriteLine( str );

                // Rethrowing lets the exception reach Main, which also prints it and returns its
                // exit code.
                throw;
            }
        }
    }
}
