// Stand-in for the maker's length type (Solribex.Mathematics.Model.Dimensions.Length).
namespace Solribex.Mathematics.Model.Dimensions.Length;

/// <summary>
/// A length in metres.
/// </summary>
public readonly record struct Metre(double Value);
