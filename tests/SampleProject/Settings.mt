{
  "CodeLanguage": "None",
  "BinFolder": "bin",
  "References": []
}