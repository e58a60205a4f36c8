/*
 * Swagger operation filter that turns each parameter whose location is "formfile" into a form-data
 * file parameter and marks the operation as consuming multipart/form-data, leaving other
 * parameters unchanged.
 */
using System.Linq;
using Swashbuckle.Swagger.Model;
using Swashbuckle.SwaggerGen.Generator;

namespace VELRITIX.Main.Launcher.SwaggerUi
{
    //Workaround for https://github.com/domaindrivendev/Swashbuckle/issues/561
    //Pending fix https://github.com/domaindrivendev/Swashbuckle/pull/562
    public class FileUploadOperation : IOperationFilter
    {
        public void Apply(Operation operation, OperationFilterContext context)
        {
            if (operation.Parameters != null)
            {
                // ToList runs the lazy Select right away, so Consumes is updated while Apply runs.
                operation.Parameters = operation.Parameters.Select(par =>
                {
                    // ToLower lets any casing match, such as "FormFile".
                    if (par.In.ToLower() == "formfile")
                    {
                        //add "multipart/form-data"
                        operation.Consumes.Add("multipart/form-data");

                        // Only name, description and required carry over to the replacement
                        // parameter.
                        return new NonBodyParameter
                        {
                            Name = par.Name,
                            In = "formData",
                            Description = par.Description,
                            Required = par.Required,
                            Type = "file"
                        };
                    }
                    else
                    {
                        return par;
                    }
                }).ToList();
            }
        }
    }
}
