/*
 * A data module that ModuleManager registers under the name it gives.
 */
public interface DataModule
{
    string GetName();
}
