// The manikin types LordaLor names are those of the capabilities library.
global using Zalrevel.ManikinCapabilitiesLib.Enumerations;
