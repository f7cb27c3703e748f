/*
 * Holds the outcome of validating one configuration file: its kind, which the three flags expose
 * as error, success or warning, plus a message, the file name, a code built from an error type,
 * and a range that starts at all zeros and can be replaced later.
 */
namespace Ixtera.SAINT.Bootstrapper.Ui.Builders {
    public class ConfigValidationResult {
        internal ConfigValidationResult(ConfigValidationResultType configValidationResultType, string message, string filename, ErrorType errorType) {
            this.ConfigValidationResultType = configValidationResultType;
            this.Message = message;
            this.FileName = filename;
            // The error type's integer is padded to at least two digits, so 3 gives SAINT03 while
            // 123 gives SAINT123.
            this.ErrorCode = $"SAINT{((int)errorType):D2}";
            this.Range = new Range(0, 0, 0, 0);
        }

        public string FileName { get; }
        public Range Range { get; set; }
        public string ErrorCode { get; }
        public bool IsError => ConfigValidationResultType == ConfigValidationResultType.Error;
        public bool IsSuccess => ConfigValidationResultType == ConfigValidationResultType.Success;
        public bool IsWarning => ConfigValidationResultType == ConfigValidationResultType.Warning;
        public string Message { get; }
        internal ConfigValidationResultType ConfigValidationResultType { get; }
    }
}
