/*
 * Holds one background value as a string, supplied through the constructor.
 */
namespace SydaRix
{
    internal class ColorStruct
    {
        public ColorStruct(string background)
        {
            Background = background;
        }

        public string Background { get; set; }
    }
}
