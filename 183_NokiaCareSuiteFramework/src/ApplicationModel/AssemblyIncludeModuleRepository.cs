using System.Collections.Generic;
using System.Reflection;

namespace Nokia.CareSuite.Framework.ApplicationModel
{
  /// <summary>
  /// Presents an implementation of an <see cref="IApplicationModuleRepository"/> that uses an assembly
  /// as a code source for <see cref="IApplicationModule"/> instances which type is referenced
  /// (include) in a set of <see cref="ApplicationModuleIncludeAttribute"/> attributes the source assembly is decorated with.
  /// </summary>
  public class AssemblyIncludeModuleRepository : AssemblyModuleRepository
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="assembly">Source of <see cref="IApplicationModule"/> instances.</param>
    public AssemblyIncludeModuleRepository(Assembly assembly)
      :
      base(assembly)
    {

    }

    /// <summary>
    /// Gets the <see cref="ApplicationModuleIncludeAttribute"/> instances the source assembly is decorated with.
    /// </summary>
    internal IEnumerable<ApplicationModuleIncludeAttribute> GetModuleIncludeAttributes()
    {
      return (ApplicationModuleIncludeAttribute[])this.Assembly.GetCustomAttributes(typeof(ApplicationModuleIncludeAttribute), inherit: false);
    }

    /// <summary>
    /// <inforef ref="AssemblyModuleRepository.GetModuleTypesCore()"/>
    /// </summary>
    protected internal override IEnumerable<System.Type> GetModuleTypesCore()
    {
      var includes = GetModuleIncludeAttributes();

      var moduleTypes = new List<System.Type>();
      foreach (var include in includes)
      {
        moduleTypes.Add(include.ModuleType);
      }

      return moduleTypes;
    }
  }
}
