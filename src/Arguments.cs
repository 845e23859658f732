/*
 * Declares the command-line arguments: a required file path and two templates, one for normal
 * output and one for failures.
 */
using System;
using CommandLine;

namespace PEInfo
{
    public class Arguments
    {
        [Value(0, Required = true, Default = "")]
        public String FileName { get; set; }

        /// <summary>
        /// Default placeholders name FileVersionInfo properties, read without a prefix.
        /// </summary>
        [Option('f', "Format", Required = false, Default = "{OriginalFilename} - v{ProductVersion} - {FileDescription}", HelpText = "The format of information to be shown")]
        public String Format { get; set; }

        [Option('e', "ErrorFormat", Required = false, Default = "{Name} - {Exception.Message}", HelpText = "The format of information to be shown if there is an error")]
        public String ErrorFormat { get; set; }
    }
}
