using Avalonia.Data.Converters;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Converters;

/// <summary>
/// The converters shared by the data screens.
/// </summary>
public static class ConvertersGuia
{
    /// <summary>
    /// The badge colour of an alarm's priority: red for Alta, amber for Media, green for Baixa.
    /// </summary>
    public static readonly IValueConverter PrioridadeToBackgroundConverter =
        new FuncValueConverter<Prioridade, IBrush>(prioridade => new ImmutableSolidColorBrush(prioridade switch
        {
            Prioridade.Alta => 0xFFFF575D,
            Prioridade.Media => 0xFFFFEDB2,
            _ => 0xFFDBFAA8
        }));

    public static readonly IValueConverter PrioridadeToForegroundConverter =
        new FuncValueConverter<Prioridade, IBrush>(prioridade => new ImmutableSolidColorBrush(prioridade switch
        {
            Prioridade.Alta => 0xFFFFFFFF,
            Prioridade.Media => 0xFFB13F00,
            _ => 0xFF3B5B10
        }));

    /// <summary>
    /// Seconds as hours and minutes, "HH:mm"; 5400 gives "01:30".
    /// </summary>
    public static readonly IValueConverter SecondToHourToStringConverter =
        new FuncValueConverter<object?, string>(segundos =>
        {
            var minutos = (long)(Convert.ToDouble(segundos) / 60);
            return $"{minutos / 60:00}:{minutos % 60:00}";
        });

    /// <summary>
    /// True for a figure other than 0, so a row whose figure is 0 is hidden.
    /// </summary>
    public static readonly IValueConverter FloatToBoolConverter =
        new FuncValueConverter<object?, bool>(valor => Convert.ToDouble(valor) != 0);
}
