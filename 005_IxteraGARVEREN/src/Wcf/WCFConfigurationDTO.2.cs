/*
 * A plain serializable copy of WCFConfigurationElement's eight settings, with implicit conversions
 * in both directions so either type can be passed where the other is expected. A new instance
 * starts with the same localhost address and Int32.MaxValue limits as the element's declared
 * defaults, but with BasicHttpBinding, whereas the element declares WSHttpBinding.
 */
namespace Ixtera.GARVEREN.WCF
{
    using System;

    [Serializable]
    public class WCFConfigurationDTO
    {
        public WCFConfigurationDTO()
        {
            this.BaseAddress = "http://localhost:8080/base/";
            this.Binding = "BasicHttpBinding";
            this.MaxArrayLength = Int32.MaxValue;
            this.MaxBytesPerRead = Int32.MaxValue;
            this.MaxDepth = Int32.MaxValue;
            this.MaxNameTableCharCount = Int32.MaxValue;
            this.MaxStringContentLength = Int32.MaxValue;
            this.ReaderQuotas = Int32.MaxValue;
        }

        /// <summary>
        /// There is no null check here, unlike the reverse conversion, so converting a null DTO
        /// throws NullReferenceException. Each assignment goes through the element's setters, so a
        /// value its validators reject throws at conversion time.
        /// </summary>
        public static implicit operator WCFConfigurationElement(WCFConfigurationDTO dto)
        {
            return new WCFConfigurationElement
            {
                BaseAddress = dto.BaseAddress,
                Binding = dto.Binding,
                MaxArrayLength = dto.MaxArrayLength,
                MaxBytesPerRead = dto.MaxBytesPerRead,
                MaxDepth = dto.MaxDepth,
                MaxNameTableCharCount = dto.MaxNameTableCharCount,
                MaxStringContentLength = dto.MaxStringContentLength,
                ReaderQuotas = dto.ReaderQuotas,
            };
        }
        /// <summary>
        /// A null element converts to a null DTO.
        /// </summary>
        public static implicit operator WCFConfigurationDTO(WCFConfigurationElement element)
        {
            if (element == null)
            {
                return null;
            }
            return new WCFConfigurationDTO
            {
                BaseAddress = element.BaseAddress,
                Binding = element.Binding,
                MaxArrayLength = element.MaxArrayLength,
                MaxBytesPerRead = element.MaxBytesPerRead,
                MaxDepth = element.MaxDepth,
                MaxNameTableCharCount = element.MaxNameTableCharCount,
                MaxStringContentLength = element.MaxStringContentLength,
                ReaderQuotas = element.ReaderQuotas,
            };
        }

        public string BaseAddress { get; set; }

        public string Binding { get; set; }

        public int ReaderQuotas { get; set; }

        public int MaxArrayLength { get; set; }

        public int MaxBytesPerRead { get; set; }

        public int MaxDepth { get; set; }

        public int MaxNameTableCharCount { get; set; }

        public int MaxStringContentLength { get; set; }
    }
}
