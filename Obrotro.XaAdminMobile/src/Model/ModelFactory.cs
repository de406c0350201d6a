/*
 * Create builds and returns a new DefaultModel, typed as IModelBase, on every call.
 */
using System.Windows;
using Obrotro.XenApp.Commands;

namespace Obrotro.XaAdminMobile.Model
{
    internal class ModelFactory
    {
        public static IModelBase Create()
        {
            return new DefaultModel();
        }
    }
}
