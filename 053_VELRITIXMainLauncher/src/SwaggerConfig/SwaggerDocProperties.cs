/*
 * One Swagger document entry: URL name, title, and the version string that actions are matched
 * against.
 */
namespace VELRITIX.Main.Launcher.SwaggerConfig
{
    class SwaggerDocProperties
    {
        public string DocName { get; set; }
        public string Title { get; set; }

        public string Version { get; set; }
    }
}
