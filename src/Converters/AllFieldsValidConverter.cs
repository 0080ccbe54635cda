/*
 * Multi-binding converter: true when two bound values differ or one value isn't int 1, else false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Converters;

public class AllFieldsValidConverter : IMultiValueConverter
{
    public object Convert(IList<object> values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values.Count == 2)
            return !Equals(values[0], values[1]);
        // Boxed int compare, so a double 1.0 yields true.
        if (values.Count == 1)
            return !Equals(values[0], 1);
        return false;
    }
}
