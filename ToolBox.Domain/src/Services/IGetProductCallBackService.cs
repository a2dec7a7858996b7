namespace ToolBox.Domain.Services;

public interface IGetProductCallBackService : IDomainService
{
    void ConvertItem(string productStr);
}
