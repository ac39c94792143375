// Stand-in for the device-only Microsoft.WindowsCE.Forms namespace, which the program imports
// but does not use; a namespace needs a type to exist.
namespace Microsoft.WindowsCE.Forms
{
	internal class Placeholder
	{
	}
}
