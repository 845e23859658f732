// Stand-in for the maker's DNX helper libraries, which no registry serves: only the members that
// src/Program.cs calls.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using CommandLine;
using CommandLine.Text;
using DNX.CommandLine.Helpers.Exceptions;

namespace DNX.CommandLine.Helpers.Exceptions
{
    public class ParserResultException<T> : Exception
    {
        public ParserResultException( ParserResult<T> result ) : base( "The arguments could not be parsed" )
        {
            Result = result;
        }

        public ParserResult<T> Result { get; }
    }

    public class ReturnCodeException : Exception
    {
        public ReturnCodeException( string message, int returnCode ) : base( message )
        {
            ReturnCode = returnCode;
        }

        public int ReturnCode { get; }
    }
}

namespace DNX.Helpers.Console.CommandLine
{
    public static class ParserHelper
    {
        public static ParserResult<T> Parse<T>( string[] args )
        {
            using( var parser = new Parser() )
            {
                var result = parser.ParseArguments<T>( args );

                if( result.Tag != ParserResultType.Parsed ) throw new ParserResultException<T>( result );

                return result;
            }
        }

        public static string BuildHelp<T>( ParserResult<T> result )
        {
            return HelpText.AutoBuild( result );
        }
    }
}

namespace DNX.Helpers.Strings.Interpolation
{
    public class NamedInstance
    {
        public NamedInstance( object instance, string name )
        {
            Instance = instance;
            Name = name;
        }

        public object Instance { get; }

        public string Name { get; }
    }

    public static class StringInterpolator
    {
        /// <summary>
        /// Replaces {Prop} with a property of the instance that has no name, and {Name.Prop} with one of
        /// the instance named Name; a placeholder that matches nothing stays when leaveUnmatched is set.
        /// </summary>
        public static string InterpolateWithAll( string text, IEnumerable<NamedInstance> instances, bool leaveUnmatched )
        {
            return Regex.Replace( text, @"\{([^{}]+)\}", match =>
            {
                var key = match.Groups[ 1 ].Value;

                foreach( var namedInstance in instances )
                {
                    var prefix = namedInstance.Name == null ? "" : namedInstance.Name + ".";
                    if( !key.StartsWith( prefix, StringComparison.Ordinal ) ) continue;

                    var property = namedInstance.Instance.GetType().GetProperty( key.Substring( prefix.Length ) );
                    if( property != null ) return Convert.ToString( property.GetValue( namedInstance.Instance ) );
                }

                if( leaveUnmatched ) return match.Value;

                throw new FormatException( "Nothing matches the placeholder " + match.Value );
            } );
        }
    }
}
