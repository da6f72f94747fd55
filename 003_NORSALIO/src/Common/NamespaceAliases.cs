// CollectionUtils and StringUtils are namespaces that callers name as if they were classes
// (CollectionUtils.Is.NullOrEmpty, StringUtils.SimpleStringEncoder.Encode).
global using CollectionUtils = NORSALIO.Common.CollectionUtils;
global using StringUtils = NORSALIO.Common.StringUtils;
