/*
 * ShowDialog takes ActivationKeyDlgArgs and returns the chosen MessageBoxResult.
 */
namespace Ixtera.GARVEREN.Controls
{
    using System.Windows;

    public interface IEnterActivationKeyDialog
    {
        MessageBoxResult ShowDialog(ActivationKeyDlgArgs activationKeyDlgArgs);
    }
}
