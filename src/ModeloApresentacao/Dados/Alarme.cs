namespace Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados;

public enum Prioridade
{
    Alta,
    Media,
    Baixa
}

/// <summary>
/// A vehicle alarm; it is active while it has no end time.
/// </summary>
public record Alarme(int Codigo, string Mensagem, string Origem, Prioridade Prioridade, DateTime DataInicio, DateTime? DataFim);

public enum FiltroAlarme
{
    Todos,
    Ativos,
    Finalizados
}
