using Volo.Abp;

namespace QuaviNia.XTime.ScheduledTask.Exceptions
{
    /// <summary>
    /// 参数类型错误
    /// </summary>
    public class ParameterTypeErrorException : AbpException
    {
        /// <summary>
        /// 创建参数类型错误异常
        /// </summary>
        /// <param name="parameterName">参数名称</param>
        public ParameterTypeErrorException(string parameterName)
            : base($"参数{parameterName}的类型错误。")
        {
        }
    }
}
