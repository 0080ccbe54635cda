/*
 * Supplies the resources this partial user control uses: vector geometries parsed from path-markup
 * strings, value converter instances, and a factory for a text control that shows an item. Each
 * static factory builds and returns a new object on every call and keeps no cache or shared state,
 * so callers never share one instance. InitializeComponent is the only instance member here; it
 * loads the control's markup into this instance. The factories take no input and depend on nothing
 * else in the class, so they can be called in any order.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using System;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloNavegacao.TiposControlador;
using Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Converters;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados.MapaTrabalho;
using Solribex.Apresentacao.Avalonia.Converters;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Dados.MapaTrabalho
{
    public partial class ApresentacaoMapaTrabalho 
            : UserControl
            <
                ModeloApresentacaoMapaTrabalho,
                IdentidadeTipoControladorNavegacao,
                Void
            >
    {
        /// <summary>
        /// Loads and applies the markup compiled for this class onto this instance through
        /// AvaloniaXamlLoader. Named child controls and markup bindings only exist after this runs,
        /// so it must come before any code that reads them.
        /// </summary>
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// Parses the path string with StreamGeometry.Parse, which reads the SVG-style path
        /// mini-language of move, line, curve and close commands. Each call returns a new Geometry.
        /// A malformed string would throw on parse rather than return an empty shape.
        /// </summary>
        private static Geometry CriarIconeProibido()
        {
            return StreamGeometry.Parse("M16 0C24.8125 0 32 7.1875 32 16C32 24.875 24.8125 32 16 32C7.125 32 0 24.875 0 16C0 7.1875 7.125 0 16 0ZM3 16C3 23.1875 8.8125 29 16 29C19 29 21.8125 27.9375 24.0625 26.25L5.8125 8C4 10.1875 3 13 3 16ZM26.125 24.0625C27.9375 21.875 29 19.0625 29 16C29 8.875 23.125 3 16 3C12.9375 3 10.125 4.0625 7.9375 5.875L26.125 24.0625Z");
        }

        /// <summary>
        /// Same pattern as the other geometry factories: one Parse call per invocation, so every
        /// caller gets its own StreamGeometry.
        /// </summary>
        private static Geometry CriarIconeMover()
        {
            return StreamGeometry.Parse("M21.375 6.16016L22.043 5.49219C22.9336 4.52734 24.4922 4.52734 25.3828 5.49219C26.3477 6.38281 26.3477 7.94141 25.3828 8.83203L20.6328 13.582C19.7422 14.5469 18.1836 14.5469 17.293 13.582L12.543 8.83203C11.5781 7.94141 11.5781 6.38281 12.543 5.49219C13.4336 4.52734 14.9922 4.52734 15.8828 5.49219L16.5508 6.16016V2.375C16.5508 1.11328 17.6641 0 18.9258 0C20.2617 0 21.375 1.11328 21.375 2.375V6.16016ZM32.5078 25.457C31.6172 26.4219 30.0586 26.4219 29.168 25.457L24.418 20.707C23.4531 19.8164 23.4531 18.2578 24.418 17.3672L29.168 12.6172C30.0586 11.6523 31.6172 11.6523 32.5078 12.6172C33.4727 13.5078 33.4727 15.0664 32.5078 15.957L31.8398 16.625H35.625C36.8867 16.625 38 17.7383 38 19C38 20.3359 36.8867 21.375 35.625 21.375H31.8398L32.5078 22.1172C33.4727 23.0078 33.4727 24.5664 32.5078 25.457ZM21.375 19C21.375 20.3359 20.2617 21.375 19 21.375C17.6641 21.375 16.625 20.3359 16.625 19C16.625 17.7383 17.6641 16.625 19 16.625C20.2617 16.625 21.375 17.7383 21.375 19ZM13.5078 17.3672C14.4727 18.2578 14.4727 19.8164 13.5078 20.707L8.75781 25.457C7.86719 26.4219 6.30859 26.4219 5.41797 25.457C4.45312 24.5664 4.45312 23.0078 5.41797 22.1172L6.08594 21.375H2.375C1.03906 21.375 0 20.3359 0 19C0 17.7383 1.03906 16.625 2.375 16.625H6.08594L5.41797 15.957C4.45312 15.0664 4.45312 13.5078 5.41797 12.6172C6.30859 11.6523 7.86719 11.6523 8.75781 12.6172L13.5078 17.3672ZM12.543 32.582C11.5781 31.6914 11.5781 30.1328 12.543 29.2422L17.293 24.4922C18.1836 23.5273 19.7422 23.5273 20.6328 24.4922L25.3828 29.2422C26.3477 30.1328 26.3477 31.6914 25.3828 32.582C24.4922 33.5469 22.9336 33.5469 22.043 32.582L21.375 31.9141V35.625C21.375 36.9609 20.2617 38 19 38C17.6641 38 16.625 36.9609 16.625 35.625V31.9141L15.8828 32.582C14.9922 33.5469 13.4336 33.5469 12.543 32.582Z");
        }

        /// <summary>
        /// The path is made only of straight horizontal and vertical segments, so the parsed
        /// geometry has no curves.
        /// </summary>
        private static Geometry CriarIconeMais()
        {
            return StreamGeometry.Parse("M14.6719 9.39844H23.3906V14.9062H14.6719V24.8438H8.74219V14.9062H0V9.39844H8.74219V0H14.6719V9.39844Z");
        }

        /// <summary>
        /// The shortest path here: a single closed rectangle, parsed fresh on each call.
        /// </summary>
        private static Geometry CriarIconeMenos()
        {
            return StreamGeometry.Parse("M14.957 0V5.71484H0V0H14.957Z");
        }

        /// <summary>
        /// Parsed on every call, like the other geometry factories.
        /// </summary>
        private static Geometry CriarIconeVelocimetro()
        {
            return StreamGeometry.Parse("M18 6C19.0625 6 20 6.9375 20 8C20 9.125 19.0625 10 18 10C16.875 10 16 9.125 16 8C16 6.9375 16.875 6 18 6ZM6 18C6 16.9375 6.875 16 8 16C9.0625 16 10 16.9375 10 18C10 19.125 9.0625 20 8 20C6.875 20 6 19.125 6 18ZM18 0C27.9375 0 36 8.0625 36 18C36 21.3125 35.0625 24.4375 33.5625 27.0625C33.1875 27.6875 32.5 28.0625 31.8125 28.0625L4.125 28.0625C3.4375 28.0625 2.75 27.6875 2.4375 27.0625C0.875 24.4375 0 21.3125 0 18C0 8.0625 8.0625 0 18 0ZM18 25C19.375 25 20.5 23.9375 20.5 22.5C20.5 21.125 19.375 20 18 20C16.5625 20 15.5 21.125 15.5 22.5C15.5 23.9375 16.5625 25 18 25ZM31.25 25C32.375 22.875 33 20.5 33 18C33 9.75 26.25 3 18 3C9.6875 3 3 9.75 3 18C3 20.5 3.5625 22.875 4.6875 25H13.125C12.6875 24.25 12.5 23.4375 12.5 22.5C12.5 21.0625 13.0625 19.6875 14 18.6875L9.1875 11.375C8.75 10.625 8.9375 9.75 9.625 9.25C10.375 8.8125 11.25 9 11.75 9.6875L16.625 17.1875C17.0625 17.125 17.5 17 18 17C21 17 23.5 19.5 23.5 22.5C23.5 23.4375 23.25 24.25 22.875 25H31.25ZM27 11C27 12.125 26.0625 13 25 13C23.875 13 23 12.125 23 11C23 9.9375 23.875 9 25 9C26.0625 9 27 9.9375 27 11ZM26 18C26 16.9375 26.875 16 28 16C29.0625 16 30 16.9375 30 18C30 19.125 29.0625 20 28 20C26.875 20 26 19.125 26 18Z");
        }

        /// <summary>
        /// Returns a new StreamGeometry each time. Changing the string changes only this shape and
        /// leaves the other factories untouched.
        /// </summary>
        private static Geometry CriarIconeOrdenar()
        {
            return StreamGeometry.Parse("M15.6875 5.625C14.8125 5.625 14.1875 5 14.1875 4.125C14.1875 3.3125 14.8125 2.625 15.6875 2.625L34.6875 2.625C35.5 2.625 36.1875 3.3125 36.1875 4.125C36.1875 5 35.5 5.625 34.6875 5.625L15.6875 5.625ZM34.6875 22.625C35.5 22.625 36.1875 23.3125 36.1875 24.125C36.1875 25 35.5 25.625 34.6875 25.625H15.6875C14.8125 25.625 14.1875 25 14.1875 24.125C14.1875 23.3125 14.8125 22.625 15.6875 22.625H34.6875ZM34.6875 12.625C35.5 12.625 36.1875 13.3125 36.1875 14.125C36.1875 15 35.5 15.625 34.6875 15.625H15.6875C14.8125 15.625 14.1875 15 14.1875 14.125C14.1875 13.3125 14.8125 12.625 15.6875 12.625H34.6875ZM9.625 7.1875L7.6875 5.25L7.6875 23.0625L9.625 21.125C10.1875 20.5 11.125 20.5 11.6875 21.125C12.3125 21.6875 12.3125 22.625 11.6875 23.1875L7.1875 27.6875C6.9375 28 6.5625 28.125 6.1875 28.125C5.75 28.125 5.375 28 5.125 27.6875L0.625 23.1875C0 22.625 0 21.6875 0.625 21.0625C1.1875 20.5 2.125 20.5 2.6875 21.0625L4.6875 23L4.6875 5.25L2.6875 7.1875C2.125 7.8125 1.1875 7.8125 0.625 7.1875C0 6.625 0 5.6875 0.625 5.125L5.125 0.625C5.6875 0 6.625 0 7.1875 0.625L11.6875 5.125C12.3125 5.6875 12.3125 6.625 11.6875 7.1875C11.4375 7.5 11.0625 7.625 10.6875 7.625C10.25 7.625 9.875 7.5 9.625 7.1875Z");
        }

        /// <summary>
        /// Returns a new converter on every call instead of a shared static instance. Each consumer
        /// therefore holds its own object.
        /// </summary>
        private static ConverterColorToBrush CriarConverterCorParaPincel()
        {
            return new ConverterColorToBrush();
        }

        /// <summary>
        /// Returns a new SensorToUnitConverter each time it is called. No configuration is applied
        /// after construction.
        /// </summary>
        private static SensorToUnitConverter CriarConverterSensorParaUnidade()
        {
            return new SensorToUnitConverter();
        }

        /// <summary>
        /// Returns a new VisibilidadeSensorConverter on each call. As with the other converter
        /// factories, nothing is cached.
        /// </summary>
        private static VisibilidadeSensorConverter CriarConverterVisibilidadeSensor()
        {
            return new VisibilidadeSensorConverter();
        }

        /// <summary>
        /// Builds the text control for one item. A new TextBlock is needed for each call because an
        /// Avalonia control can have only one visual parent at a time.
        /// </summary>
        private static TextBlock CriarTextoItem()
        {
            // An ImmutableSolidColorBrush cannot be changed after it is created. This gives white
            // text at a 32-unit font size.
            var texto = new TextBlock
            {
                FontSize = 32d,
                Foreground = new ImmutableSolidColorBrush(Colors.White),
            };
            // A Binding with no path targets the DataContext itself, so the text shows the item
            // object as a whole, converted to text. It does not show a property of the item.
            texto.Bind(TextBlock.TextProperty, new Binding());
            // Wrap breaks long text across several lines instead of clipping it at the control's
            // width.
            texto.TextWrapping = TextWrapping.Wrap;
            return texto;
        }
    }
}
