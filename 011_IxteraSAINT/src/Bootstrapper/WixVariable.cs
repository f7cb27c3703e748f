/*
 * Carries one variable's name and value; IsEncrypt tells Restore that Value holds Crypting
 * ciphertext to decrypt first.
 */
namespace Ixtera.SAINT.Bootstrapper
{
    public class WixVariable
    {
        public WixVariable()
        {

        }

        public WixVariable(string variableName, string value, bool isEncrypt)
        {
            VariableName = variableName;
            Value = value;
            IsEncrypt = isEncrypt;
        }

        public bool IsEncrypt { get; set; }

        public string Value { get; set; }

        public string VariableName { get; set; }
    }
}
