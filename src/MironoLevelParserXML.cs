// The same level parser under its other name: one class, one set of statics.
global using MironoLevelParserXML = BalaLevelParserXML;
