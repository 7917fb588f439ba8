using Volo.Abp;

namespace QuaviNia.XTime.ScheduledTask.Exceptions
{
    /// <summary>
    /// 参数值错误
    /// </summary>
    public class ParameterValueErrorException : AbpException
    {
        /// <summary>
        /// 创建参数值错误异常
        /// </summary>
        /// <param name="parameterName">参数名称</param>
        public ParameterValueErrorException(string parameterName)
            : base($"参数{parameterName}的值不在取值范围内。")
        {
        }
    }
}
