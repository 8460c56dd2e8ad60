using System;
using System.Collections.Generic;
using System.Reflection;
using Nokia.CareSuite.Framework.ApplicationModel.Primitives;
using Nokia.CareSuite.Framework.Primitives;

namespace Nokia.CareSuite.Framework.ApplicationModel
{
  /// <summary>
  /// Presents an implementation of an <see cref="IApplicationModuleRepository"/> that uses an assembly
  /// as a code source for <see cref="IApplicationModule"/> instances prepared by the repository.
  /// </summary>
  public class AssemblyModuleRepository : ApplicationModuleRepository
  {
    private readonly Assembly assembly;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="assembly">Assembly providing source <see cref="IApplicationModule"/> instances.</param>
    public AssemblyModuleRepository(Assembly assembly)
    {
      if (assembly == null)
        throw new ArgumentNullException("assembly");

      this.assembly = assembly;
    }

    /// <summary>
    /// Gets the source assembly providing <see cref="IApplicationModule"/> instances to this repository instance.
    /// </summary>
    public Assembly Assembly
    {
      get { return this.assembly; }
    }

    /// <summary>
    /// Gets the types with public visibility defined in the source assembly.
    /// </summary>
    /// <returns>Collection containing the source assembly exported types.</returns>
    internal IEnumerable<Type> GetExportedTypes()
    {
      return this.assembly.GetExportedTypes();
    }

    /// <summary>
    /// <inforef ref="GetModuleCore(Type)"/>
    /// </summary>
    protected internal virtual IApplicationModule GetModuleCore(Type moduleType)
    {
      return (IApplicationModule)Activator.CreateInstance(moduleType);
    }
    /// <summary>
    /// Gets the types of <see cref="IApplicationModule"/> instances defined by the source assembly.
    /// </summary>
    /// <returns>Collection of types of <see cref="IApplicationModule"/> instances defined by the source assembly.</returns>
    protected internal virtual IEnumerable<Type> GetModuleTypesCore()
    {
      IEnumerable<Type> types = GetExportedTypes();

      var moduleTypes = new List<Type>();
      foreach (var type in types)
      {
        if (IsModuleType(type))
          moduleTypes.Add(type);
      }

      return moduleTypes.AsReadOnly();
    }

    /// <summary>
    /// <inforef ref="GetModulesCore()"/>
    /// </summary>
    protected internal override IEnumerable<IApplicationModule> GetModulesCore()
    {
      IEnumerable<Type> moduleTypes = GetModuleTypes();

      List<IApplicationModule> modules = new List<IApplicationModule>();
      IApplicationModule module;
      foreach (var moduleType in moduleTypes)
      {
        module = GetModule(moduleType);
        modules.Add(module);
      }

      return modules.AsReadOnly();
    }

    protected IApplicationModule GetModule(Type moduleType)
    {
      IApplicationModule module = GetModuleCore(moduleType);

      if (module == null)
      {
        throw new ContractException(string.Format(
          Nokia.CareSuite.Framework.Properties.Resources.ContractException_Message_ApplicationModuleProvidedByAssemblyModuleRepositoryIsNull,
          this));
      }

      return module;
    }

    /// <summary>
    /// Gets the types of <see cref="IApplicationModule"/> instances defined by the source assembly.
    /// </summary>
    /// <returns>Collection of types of <see cref="IApplicationModule"/> instances defined by the source assembly.</returns>
    /// <exception cref="ContractException">The call of the <see cref="GetModuleTypesCore()"/> method returned <see langword="null"/> value.</exception>
    protected IEnumerable<Type> GetModuleTypes()
    {
      IEnumerable<Type> moduleTypes = GetModuleTypesCore();

      if (moduleTypes == null)
      {
        throw new ContractException(String.Format(
          Nokia.CareSuite.Framework.Properties.Resources.ContractException_Message_ApplicationModuleTypeCollectionProvidedByAssemblyModuleRepositoryIsNull,
          this));
      }

      return moduleTypes;
    }

    private static bool IsModuleType(Type type)
    {
      return typeof(IApplicationModule).IsAssignableFrom(type) && !type.IsAbstract;
    }
  }
}
