global using IDateiBasisOperationen = ElvoNex.Datenzugriff.Implementationen.IDateiBasisOperationen;
global using IDateiZipper = ElvoNex.Datenzugriff.Implementationen.IDateiZipper;
global using IVerzeichnisBasisOperationen = ElvoNex.Datenzugriff.Implementationen.IVerzeichnisBasisOperationen;
