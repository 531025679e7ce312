<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes" />
  <xsl:param name="title" />
  <xsl:template match="/Report">
    <html>
      <head><title><xsl:value-of select="$title" /></title></head>
      <body>
        <h1><xsl:value-of select="$title" /></h1>
        <p>${Site_Installer.Properties.Report:ReportPrefix} <xsl:value-of select="site/row/name" /></p>
        <table border="1">
          <tr><th>${Site_Installer.Properties.Report:Panel}</th><th>${Site_Installer.Properties.Report:PanelName}</th><th>${Site_Installer.Properties.Report:Loop}</th><th>${Site_Installer.Properties.Report:Address}</th><th>${Site_Installer.Properties.Report:ZoneNo}</th><th>${Site_Installer.Properties.Report:ZoneName}</th><th>${Site_Installer.Properties.Report:DeviceType}</th><th>${Site_Installer.Properties.Report:DeviceText}</th></tr>
          <xsl:for-each select="devices/device">
            <tr><td><xsl:value-of select="paneladdress" /></td><td><xsl:value-of select="panelname" /></td><td><xsl:value-of select="loopnumber" /></td><td><xsl:value-of select="address" /></td><td><xsl:value-of select="zone" /></td><td><xsl:value-of select="zonename" /></td><td><xsl:value-of select="/Report/devicetypes/type[id = current()/devicetype]/name" /></td><td><xsl:value-of select="devicetext" /></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
