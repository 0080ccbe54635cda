/*
 * Avalonia control code-behind, typed by its presentation model, that loads its XAML markup when
 * constructed.
 */
using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao
{
	public class
		ApresentacaoConfiguracaoVeiculoPilotoEletrico : UserControl<
			ModeloApresentacaoConfiguracaoVeiculoPilotoEletrico, Void, Void>
	{
		#region Construtores

		/// <summary>
		/// The call passes no argument, so the default of true always loads the markup.
		/// </summary>
		public ApresentacaoConfiguracaoVeiculoPilotoEletrico() { InitializeComponent(); }

		#endregion

		/// <summary>
		/// Passing false skips the load and leaves the markup-defined content uncreated.
		/// </summary>
		public void InitializeComponent(
			bool loadXaml = true)
		{
			if (loadXaml) AvaloniaXamlLoader.Load(this);
		}
	}
}
