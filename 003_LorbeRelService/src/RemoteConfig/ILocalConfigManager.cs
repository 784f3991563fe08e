/*
 * Declares writing a ConfigResponse locally and reading the locally kept one back.
 */
namespace LorbeRel.Service.RemoteConfig
{
    public interface ILocalConfigManager
    {
        void Write(ConfigResponse entity);

        ConfigResponse GetLocalConfig();
    }
}
