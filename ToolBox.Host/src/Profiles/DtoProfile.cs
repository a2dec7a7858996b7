using AutoMapper;

namespace ToolBox.Host.Profiles;

/// <summary>
/// AutoMapper 映射配置（目前没有用到的映射）
/// </summary>
public class DtoProfile : Profile
{
}
