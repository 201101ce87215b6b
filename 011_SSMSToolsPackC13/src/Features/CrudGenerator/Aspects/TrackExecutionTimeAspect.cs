/*
 * Declares PleaseWaitRunner, an empty class hidden from COM that only inherits CaptureBase.
 */
using System.Runtime.InteropServices;

[ComVisible(false)]
public class PleaseWaitRunner : CaptureBase
{
}
