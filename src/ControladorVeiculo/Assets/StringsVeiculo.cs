namespace Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Assets;

/// <summary>
/// The vehicle screens' texts.
/// </summary>
public static class StringsVeiculo
{
    public static string Voltar => "Voltar";
    public static string Sim => "Sim";
    public static string Nao => "Não";
    public static string Ate => "até";
    public static string Aguarde => "Aguarde";
    public static string Livre => "Livre";

    public static string ApresentacaoListaDeAlarmesTitleList => "Lista de Alarmes";
    public static string ApresentacaoListaDeAlarmesComboBoxPlaceholder => "Selecione";
    public static string ApresentacaoListaDeAlarmesComboBoxDataGridColuna1 => "Alarme";
    public static string ApresentacaoListaDeAlarmesComboBoxDataGridColuna2 => "Data";
    public static string ApresentacaoListaDeAlarmesComboBoxDataGridColuna3 => "Origem";
    public static string ApresentacaoListaDeAlarmesComboBoxDataGridColuna4 => "Prioridade";
    public static string ApresentacaoListaDeAlarmesComboBoxDataGridColuna5 => "Código";
    public static string ApresentacaoListaDeAlarmesSeletorPaginaTitulo1 => "Página";
    public static string ApresentacaoListaDeAlarmesSeletorPaginaTitulo2 => "de";
    public static string NenhumAlarmeGerado => "Nenhum alarme gerado";

    public static string ApresentacaoRelatorioTitulo => "Relatório de Trabalho";
    public static string ApresentacaoRelatorioNomeTrab => "Nome do trabalho";
    public static string ApresentacaoRelatorioSubTituloDesempenho => "Desempenho";
    public static string ApresentacaoRelatorioSubTituloTranslado => "Em translado";
    public static string HorasTrabalhadas => "Horas trabalhadas";
    public static string HorasParado => "Horas parado";
    public static string TempoTotal => "Tempo total";
    public static string RelatorioTempoTrabalhado => "Tempo trabalhado";
    public static string RelatorioAreaTrabalhada => "Área trabalhada (ha)";
    public static string RelatorioAreaContorno => "Área do contorno (ha)";
    public static string RelatorioDistanciaPercorrida => "Distância percorrida (km)";
    public static string RelatorioPerimetroContorno => "Perímetro do contorno (km)";

    public static string MapaTrabalho => "Mapa de Trabalho";
    public static string CarregandoTelemetrias => "Carregando telemetrias";
    public static string LegendaDosSensores => "Legenda dos sensores";
    public static string VelocidadeKmH => "Velocidade (km/h)";
    public static string DistanciaDaLinhaM => "Distância da linha (m)";
    public static string TelemetriaIndisponivel => "Telemetria indisponível";
    public static string TrabalhoSemTelemetria => "O veículo não tem telemetria deste trabalho.";

    public static string MarcarPontoA => "Marcar ponto A";
    public static string DesejaMarcarPontoA => "Já existe uma linha AB. Deseja marcar um novo ponto A?";
    public static string ErroMarcandoPontoB => "Erro marcando ponto B";
    public static string NaoEPossivelMarcarPontoB => "Não é possível marcar o ponto B a menos de 10 m do ponto A.";
    public static string ApagarLinha => "Apagar linha";
    public static string DesejaApagarLinhaSelecionada => "Deseja apagar a linha selecionada?";
    public static string CancelarBordadura => "Cancelar bordadura";
    public static string DesejaCancelarCriacaoBordadura => "Deseja cancelar a criação da bordadura?";
    public static string TerminarCriacaoBordadura => "Terminar bordadura";
    public static string DesejaTerminarCriarBordadura => "Deseja terminar a criação da bordadura?";
}
