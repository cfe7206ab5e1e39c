// Stand-in for the CielaSpike (Thread Ninja) namespace: the game only names it in a using directive.
namespace CielaSpike
{
	internal class Marker { }
}
