/*
 * Converts a stream into a model, and a model into a file type.
 */
namespace VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract;

public interface IServiceFileProxy<TModel, TFile>
{
    TModel GetFeatureModel(MemoryStream file);

    TFile GetFile(TModel model);
}
