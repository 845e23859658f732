// Stand-in for the Workshell.PE library, which no registry here serves: reads the image's headers
// with System.Reflection.Metadata, so a file that is not a PE image throws.
using System.IO;
using System.Reflection.PortableExecutable;

namespace Workshell.PE
{
    public class ExecutableImage
    {
        ExecutableImage( PEHeaders headers )
        {
            Is64Bit = headers.PEHeader.Magic == PEMagic.PE32Plus;
            IsCLR = headers.CorHeader != null;
        }

        public bool Is64Bit { get; }

        public bool IsCLR { get; }

        public static ExecutableImage FromFile( string fileName )
        {
            using( var stream = File.OpenRead( fileName ) )
            {
                return new ExecutableImage( new PEHeaders( stream ) );
            }
        }
    }
}
