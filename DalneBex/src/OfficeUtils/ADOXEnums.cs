namespace DalneBex.OfficeUtils
{
    /// <summary>
    /// Values of ADOX.DataTypeEnum; ADOX itself is reached by late binding.
    /// </summary>
    public enum DataTypeEnum
    {
        adVarWChar = 202
    }

    /// <summary>
    /// Values of ADOX.ColumnAttributesEnum.
    /// </summary>
    public enum ColumnAttributesEnum
    {
        adColNullable = 2
    }
}
