namespace Obrotro.XaAdminMobile.Model
{
}
