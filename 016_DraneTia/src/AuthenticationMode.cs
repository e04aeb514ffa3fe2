namespace DraneTia
{
    public enum AuthenticationMode
    {
        /// <summary>
        /// Decides whether and when the user signs in.
        /// </summary>
        Mandatory, //obligatorio autenticarse
        Optional, //por defecto no se autentica pero se puede hacer posteriormente
        Prohibited //en este caso extrae dicha opcion de la interface de usuario
    }
}
