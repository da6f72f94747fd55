// CollectionUtils and StringUtils are namespaces of the core that the add-in's callers use as
// classes (CollectionUtils.Is.NullOrEmpty, StringUtils.Cut...), as the core itself does.
global using CollectionUtils = NORSALIO.Common.CollectionUtils;
global using StringUtils = NORSALIO.Common.StringUtils;
