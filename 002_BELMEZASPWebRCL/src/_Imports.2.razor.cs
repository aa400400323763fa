global using BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Files.Input;
