// Stand-in for the maker's converters (Solribex.Apresentacao.Avalonia.Converters) used by the work
// map screen.
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;

namespace Solribex.Apresentacao.Avalonia.Converters;

/// <summary>
/// A colour becomes a solid brush of that colour.
/// </summary>
public class ConverterColorToBrush : FuncValueConverter<Color, IBrush>
{
    public ConverterColorToBrush() : base(cor => new SolidColorBrush(cor)) { }
}

/// <summary>
/// A legend selection shows its ranges only once one is chosen.
/// </summary>
public class VisibilidadeSensorConverter : FuncValueConverter<object?, bool>
{
    public VisibilidadeSensorConverter() : base(valor => valor is not null && valor.ToString() != string.Empty) { }
}

/// <summary>
/// A sensor named with its unit in brackets, as "Pressao (bar)", gives that unit; a name with
/// none gives an empty text.
/// </summary>
public class SensorToUnitConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        var nome = value?.ToString() ?? string.Empty;
        var inicio = nome.LastIndexOf('(');
        return inicio >= 0 && nome.EndsWith(')') ? nome[(inicio + 1)..^1] : string.Empty;
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
