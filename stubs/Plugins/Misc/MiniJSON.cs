// Stands in for the MiniJSON namespace that five data files import (they use none of its members).
namespace MiniJSON
{
	internal static class Unused { }
}
