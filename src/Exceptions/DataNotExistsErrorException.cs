using Volo.Abp;

namespace QuaviNia.XTime.ScheduledTask.Exceptions
{
    /// <summary>
    /// 数据不存在
    /// </summary>
    public class DataNotExistsErrorException : AbpException
    {
        /// <summary>
        /// 创建数据不存在异常
        /// </summary>
        /// <param name="parameterName">参数名称</param>
        public DataNotExistsErrorException(string parameterName)
            : base($"{parameterName}数据不存在。")
        {
        }
    }
}
