using Obrotro.XenApp.Commands;

namespace Obrotro.XaAdminMobile.Model
{
}
