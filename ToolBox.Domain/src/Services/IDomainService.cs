namespace ToolBox.Domain.Services;

/// <summary>
/// Marks a service: AddInfrastructure registers every class that implements it, as itself and as
/// each of its interfaces.
/// </summary>
public interface IDomainService
{
}
