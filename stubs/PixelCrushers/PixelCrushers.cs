// Stand-in for the PixelCrushers namespace: the game only names it in a using directive.
namespace PixelCrushers
{
	internal class Marker { }
}
